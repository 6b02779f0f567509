namespace GoogleMobileAds.Api {
  // Represents the location of an ad when displayed in an AdView.
  public enum AdPosition {
    /// <summary>
    /// Values are set explicitly, so reordering members does not change them.
    /// </summary>
    Top = 0,
    Bottom = 1,
    TopLeft = 2,
    TopRight = 3,
    BottomLeft = 4,
    BottomRight = 5,
    Center = 6
  }
}
