namespace GoogleMobileAds.Api
{
    /// <summary> Gender specification for targeting. </summary>
    public enum Gender { Unknown = 0, Male = 1, Female = 2 }

    /// <summary> Position of a banner ad on the screen. </summary>
    public enum AdPosition
    {
        /// <summary> The top center of the screen. </summary>
        Top = 0,

        /// <summary> The bottom center of the screen. </summary>
        Bottom = 1,
        /// <summary> The top left corner of the screen. </summary>
        TopLeft = 2,
        /// <summary> The top right corner of the screen. </summary>
        TopRight = 3,

        /// <summary> The bottom left corner of the screen. </summary>
        BottomLeft = 4,

        /// <summary> The bottom right corner of the screen. </summary>
        BottomRight = 5
    }
}
