namespace SOLTATRO
{
    /// <summary>
    /// Negative failure codes. Zero means success in every device call.
    /// </summary>
    internal static class Errors
    {
        public const int ACCESS_DENIED = -1;
        public const int RECEPTION_ERROR = -2;
        public const int TIMEOUT = -4;
        public const int INTERNAL_ERROR = -5;
    }
}
