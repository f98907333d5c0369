namespace EasyDigitalPhotoEditor.EffectFactories {
    /// <summary>
    /// One pixel's colour as three 0..255 channels.
    /// </summary>
    public class RGB {
        public byte Red;
        public byte Green;
        public byte Blue;
    }
}
