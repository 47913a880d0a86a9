/*
 * Stand-in for DxLib's .NET wrapper, a native game library that can't be had here: it holds only
 * the key and pad constants that ConfigData reads. Keys are keyboard scan codes; pads are single
 * button bits.
 */
namespace DxLibDLL
{
    public static class DX
    {
        public const int KEY_INPUT_ESCAPE = 1;
        public const int KEY_INPUT_Z = 44;
        public const int KEY_INPUT_X = 45;
        public const int KEY_INPUT_LSHIFT = 42;
        public const int KEY_INPUT_RSHIFT = 54;
        public const int KEY_INPUT_UP = 200;
        public const int KEY_INPUT_DOWN = 208;
        public const int KEY_INPUT_LEFT = 203;
        public const int KEY_INPUT_RIGHT = 205;

        public const int PAD_INPUT_DOWN = 1;
        public const int PAD_INPUT_LEFT = 2;
        public const int PAD_INPUT_RIGHT = 4;
        public const int PAD_INPUT_UP = 8;
        public const int PAD_INPUT_A = 16;
        public const int PAD_INPUT_C = 64;
        public const int PAD_INPUT_R = 2048;
    }
}
