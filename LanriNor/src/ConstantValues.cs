/*
 * Keeps the two hexagon button style keys, big and small, as shared constants.
 */
namespace LanriNor
{
    public static class ConstantValues
    {
        public static class Styles
        {
            public const string HexagonButtonBig = "HexagonButtonBig";
            public const string HexagonButtonSmall = "HexagonButtonSmall";
        }
    }
}
