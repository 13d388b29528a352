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
    }
}
