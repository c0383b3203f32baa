
namespace WELTERIX.Devices
{
    public class WELTERIXUnknownDevice : WELTERIXDevice
        // unknown devices can be defined for the purpose of calibration/testing
        // the size of the internal storage can be set arbitrarily and code is not executed
        {
        /// <summary>
        /// Starts as 312 bytes, each set to 0xff; Write replaces the whole array, so its length
        /// then follows the caller's image.
        /// </summary>
        byte[] memoryImage;

        public WELTERIXUnknownDevice(DeviceType deviceType)
        {
            this.Name = "welterixUnknownDevice";
            this.FileSize = 0;
            this.DeviceType = deviceType;
            this.Description = "UnknownDevice";
            this.NumberOfChannels = 0;
            this.memoryImage = new byte[312];
            for (int i = 0; i < memoryImage.Length; i++)
            {
                memoryImage[i] = 0xff;
            }
        }
        
        public override void Write(byte[] MemoryImage)
        {
            // Keeps the caller's array itself, so later changes by the caller show up in Read and
            // the reverse.
            this.memoryImage = MemoryImage;
        }

        public override byte[] Read()
        {
            return this.memoryImage;
        }
    }
}
