namespace Interfaces.BarcodeReader.Enums
{
    /// <summary>
    /// Success is 0. Value 7 is skipped, so numbering is not contiguous from 8 onward; keep values
    /// explicit.
    /// </summary>
    public enum ErrorType
    {
        Success = 0,
        UnknownError = 1,
        NotExistError = 2,
        NotOpenError = 3,
        AlreadyOpenError = 4,
        AccessDeniedError = 5,
        NotInitializedError = 6,
        InvalidParamsError = 8,
        InvalidFileFormatError = 9,
        FileNameExtError = 10,
        CommunicationError = 11,
        MallocError = 12,
        UpdateFailedError = 13,
        NoUpdateObjectError = 14,
        FileNotExistError = 15,
        BufferOverflowError = 16,
        FileNotSuitableError = 17,
        DeviceNotUniqueError = 18,
    }
}
