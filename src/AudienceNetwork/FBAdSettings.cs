/*
 * Declares three ad size choices and an internal bridge contract for adding test devices and
 * setting a URL prefix.
 */
namespace AudienceNetwork {
    public enum AdSize {
        BANNER_HEIGHT_50 = 0,
        BANNER_HEIGHT_90 = 1,
        RECTANGLE_HEIGHT_250 = 2
    }

    internal interface IAdSettingsBridge {
        void addTestDevice(string deviceID);
        void setUrlPrefix(string urlPrefix);
    }
}
