// Stand-in for the Google Mobile Ads plug-in, not the plug-in: no ad is shown. Each banner request
// is printed and kept in BannerView.Requests, so a caller can see that one was sent.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
    public enum AdPosition
    {
        Top,
        Bottom
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize(320, 50);

        private readonly int m_Width;
        private readonly int m_Height;

        private AdSize(int width, int height)
        {
            m_Width = width;
            m_Height = height;
        }

        public override string ToString()
        {
            return m_Width + "x" + m_Height;
        }
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class BannerView
    {
        public static readonly List<AdRequest> Requests = new List<AdRequest>();

        private readonly string m_AdUnitId;
        private readonly AdSize m_Size;
        private readonly AdPosition m_Position;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            m_AdUnitId = adUnitId;
            m_Size = adSize;
            m_Position = position;
        }

        public void LoadAd(AdRequest request)
        {
            Console.WriteLine("Ad request: " + m_Size + " banner at " + m_Position + " for " + m_AdUnitId + " (no ad is shown)");
            Requests.Add(request);
        }
    }
}
