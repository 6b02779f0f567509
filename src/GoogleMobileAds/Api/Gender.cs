namespace GoogleMobileAds.Api {
  // Enumerates the gender values used for ad targeting.
  // Gender is a set of constants that are used in calls to [AdRequest.Builder.SetGender](/unity/docs/html/class_google_mobile_ads_1_1_api_1_1_ad_request_1_1_builder#aaa60e0ec79a20ad6be8a9ea1a79ce8ff)
  // to set the gender attribute on an ad request. The following is an example of specifying gender
  // for an ad request:
  // <pre>
  //   AdRequest request = new AdRequest.Builder().SetGender(Gender.Male).Build();
  // </pre>
  public enum Gender {
    /// <summary>
    /// Unknown is 0, the default value of any unset Gender field, so an unset gender means Unknown.
    /// </summary>
    Unknown = 0,
    Male = 1,
    Female = 2
  }
}
