namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Unknown is first, so default(Gender) is Unknown.
    /// </summary>
    public enum Gender
    {
        Unknown,
        Male,
        Female
    }

    /// <summary>
    /// CustomTemplate is the only native type declared.
    /// </summary>
    public enum NativeAdType
    {
        CustomTemplate
    }
}
