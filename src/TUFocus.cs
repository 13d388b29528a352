/*
 * Declares a focus target that handles key presses and returns a Byte.
 */
using System;

namespace jp.sytelio.free.tugame {
    public interface TUFocus {
        Byte wmKeyPress();
    }
}
