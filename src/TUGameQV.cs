namespace jp.sytelio.free.tugame {
    /// <summary>
    /// Subclasses supply the 3D drawing, and the cube helpers pass straight to TUGraphicsOGL.
    /// </summary>
    public abstract class TUGameQV : TUGame {
        /// <summary>
        /// normal selects the fillCube overload that also takes a normal argument.
        /// </summary>
        public static void fillCube(float x, float y, float z, float size, int normal) {
            TUGraphicsOGL.fillCube(x, y, z, size, normal);
        }
        public static void fillCube(float x, float y, float z, float size) {
            TUGraphicsOGL.fillCube(x, y, z, size);
        }
        /* OpenGLを用いたキューブバー表現 */
        public abstract void wmPaint3D();
        /// <summary>
        /// Paints the 3D scene in the centred projection, then the windows over it in the 2D one.
        /// </summary>
        public override void wmPaint() {
            TUPanelOGL.ortho3D();
            wmPaint3D();
            s_tup.ortho();
            base.wmPaint();
        }
    }
}
