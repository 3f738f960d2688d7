/*
 * Enums shared by the ads API: the user's gender, native ad types (only a custom template), and
 * the screen positions where an ad view can be placed.
 */
namespace GoogleMobileAds.Api {
  /// <summary>
  /// Constants indicating what gender the user is.
  /// </summary>
  public enum Gender {
    Unknown,
    Male,
    Female
  }

  /// <summary>
  /// Different native ad types available to publishers.
  /// </summary>
  public enum NativeAdType {
    /// <summary>
    /// Ad whose format and style may be customized by the publisher through the
    /// UI.
    /// </summary>
    CustomTemplate
  }

  /// <summary>
  /// Represents the ad's position within the screen.
  /// </summary>
  public enum AdPosition {
    /// <summary>
    /// Explicit values from 0 to 6 fix the integer for each position regardless of member order.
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
