// Stand-in for the phone's screen, as Device.Info reports it: a portrait phone.
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace X_Ugaritic.AndroidHost
{
    public class DeviceScreen : DeviceInfo
    {
        public DeviceScreen() { CurrentOrientation = DeviceOrientation.Portrait; }

        public override Size PixelScreenSize => new Size(1080, 1920);

        public override Size ScaledScreenSize => new Size(360, 640);

        public override double ScalingFactor => 3;
    }
}
