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

    /// <summary>
    /// The same codes as Errors, as the enum that the device calls cast to int.
    /// </summary>
    internal enum Error
    {
        Success = 0,
        AccessDenied = Errors.ACCESS_DENIED,
        RecvError = Errors.RECEPTION_ERROR,
        CommTimeOut = Errors.TIMEOUT,
        InternalError = Errors.INTERNAL_ERROR
    }
}
