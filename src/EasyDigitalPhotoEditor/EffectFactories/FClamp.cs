/*
 * Limits an integer to stored lower and upper bounds. GetFClamp0255 overwrites all three fields
 * before clamping, so 300 becomes 255 and -4 becomes 0.
 */
namespace EasyDigitalPhotoEditor.EffectFactories {
    class FClamp {
        #region Spravki
        public int t;
        public int tLow;
        public int tHigh;

        public FClamp(int t_, int tLow_, int tHigh_) {
            t = t_;
            tLow = tLow_;
            tHigh = tHigh_;
        }
        public FClamp() {
            t = 0;
            tLow = 0;
            tHigh = 0;
        }
        public int Clamp() {
            // When tLow exceeds tHigh the result is tLow.
            return System.Math.Max(tLow, System.Math.Min(tHigh, t));
        }
        public int GetFClamp0255(int n) {
            t = n;
            tLow = 0;
            tHigh = 255;
            return Clamp();
        }
        #endregion

    }
}
