// Stand-in for the host SDK's Exceptions (CustomException and the per-area exception classes).
namespace Exceptions
{
    public class CustomException : Exception
    {
        public CustomException() { }
        public CustomException(string message) : base(message) { }
        public CustomException(string message, Exception innerException) : base(message, innerException) { }
        public CustomException(Exception innerException) : base(innerException?.Message, innerException) { }
    }
}

namespace Exceptions.generic
{
    public class EmailException : CustomException { public EmailException(string message) : base(message) { } public EmailException(string message, Exception innerException) : base(message, innerException) { } }
    public class ListException : CustomException { public ListException(string message) : base(message) { } public ListException(string message, Exception innerException) : base(message, innerException) { } }
    public class FilesException : CustomException { public FilesException(string message) : base(message) { } public FilesException(string message, Exception innerException) : base(message, innerException) { } }
    public class TableEventsException : CustomException { public TableEventsException(string message) : base(message) { } public TableEventsException(string message, Exception innerException) : base(message, innerException) { } }
    public class TextManipulationException : CustomException { public TextManipulationException(string message) : base(message) { } public TextManipulationException(string message, Exception innerException) : base(message, innerException) { } }
    public class DatetimeException : CustomException { public DatetimeException(string message) : base(message) { } public DatetimeException(string message, Exception innerException) : base(message, innerException) { } }
    public class SelectorsWebException : CustomException { public SelectorsWebException(string message) : base(message) { } public SelectorsWebException(string message, Exception innerException) : base(message, innerException) { } public SelectorsWebException(Exception innerException) : base(innerException) { } }
    public class XMLException : CustomException { public XMLException(string message) : base(message) { } public XMLException(string message, Exception innerException) : base(message, innerException) { } }
    public class ExecuteAppException : CustomException { public ExecuteAppException(string message) : base(message) { } public ExecuteAppException(string message, Exception innerException) : base(message, innerException) { } }
    public class RegexException : CustomException { public RegexException(string message) : base(message) { } public RegexException(string message, Exception innerException) : base(message, innerException) { } }
    public class ClipboardException : CustomException { public ClipboardException(string message) : base(message) { } public ClipboardException(string message, Exception innerException) : base(message, innerException) { } }
    public class CmdException : CustomException { public CmdException(string message) : base(message) { } public CmdException(string message, Exception innerException) : base(message, innerException) { } }
    public class ImagesException : CustomException { public ImagesException(string message) : base(message) { } public ImagesException(string message, Exception innerException) : base(message, innerException) { } }
    public class CryptographyException : CustomException { public CryptographyException(string message) : base(message) { } public CryptographyException(string message, Exception innerException) : base(message, innerException) { } }
    public class OcrException : CustomException { public OcrException(string message) : base(message) { } public OcrException(string message, Exception innerException) : base(message, innerException) { } }
    public class DllException : CustomException { public DllException(string message) : base(message) { } public DllException(string message, Exception innerException) : base(message, innerException) { } }
    public class ExchangeEmailException : CustomException { public ExchangeEmailException(string message) : base(message) { } public ExchangeEmailException(string message, Exception innerException) : base(message, innerException) { } }
    public class AssignVariableException : CustomException { public AssignVariableException(string message) : base(message) { } public AssignVariableException(string message, Exception innerException) : base(message, innerException) { } }
}

namespace Exceptions.specific.variables
{
    public class VariableNotFoundException : CustomException
    {
        public VariableNotFoundException(string message) : base(message) { }
        public VariableNotFoundException(string message, Exception innerException) : base(message, innerException) { }
    }
}
