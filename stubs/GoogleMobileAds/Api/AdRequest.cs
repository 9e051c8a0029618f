// Stand-in for the ad network plugin's request and its builder: it keeps what it is given.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public const string TestDeviceSimulator = "SIMULATOR";

        public List<string> TestDevices { get; private set; }
        public List<string> Keywords { get; private set; }
        public Dictionary<string, string> Extras { get; private set; }
        public DateTime? Birthday { get; private set; }
        public Gender? Gender { get; private set; }
        public bool? TagForChildDirectedTreatment { get; private set; }

        private AdRequest(Builder builder)
        {
            TestDevices = new List<string>(builder.testDevices);
            Keywords = new List<string>(builder.keywords);
            Extras = new Dictionary<string, string>(builder.extras);
            Birthday = builder.birthday;
            Gender = builder.gender;
            TagForChildDirectedTreatment = builder.childDirected;
        }

        public class Builder
        {
            internal readonly List<string> testDevices = new List<string>();
            internal readonly List<string> keywords = new List<string>();
            internal readonly Dictionary<string, string> extras = new Dictionary<string, string>();
            internal DateTime? birthday;
            internal Gender? gender;
            internal bool? childDirected;

            public Builder AddTestDevice(string deviceId) { testDevices.Add(deviceId); return this; }
            public Builder AddKeyword(string keyword) { keywords.Add(keyword); return this; }
            public Builder SetGender(Gender value) { gender = value; return this; }
            public Builder SetBirthday(DateTime value) { birthday = value; return this; }
            public Builder TagForChildDirectedTreatment(bool value) { childDirected = value; return this; }
            public Builder AddExtra(string key, string value) { extras[key] = value; return this; }
            public AdRequest Build() { return new AdRequest(this); }
        }
    }
}
