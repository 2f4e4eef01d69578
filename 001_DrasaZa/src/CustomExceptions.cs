/*
 * Declares four exception types for port, driver, write and read failures. The port and driver
 * types can also record the runtime type name of a source object in Source, while the write and
 * read types carry only the default message.
 */
using System;

namespace DrasaZa
{
    public class RALDARENPortException : Exception
    {
        public RALDARENPortException()
            : base()
        {
        }

        public RALDARENPortException(object source, string message)
            : base(message)
        {
            // Source is set to the full type name of the object, so a null source throws
            // NullReferenceException inside this constructor.
            this.Source = source.GetType().ToString();
        }
    }

    public class RALDARENDriverException : Exception
    {
        public RALDARENDriverException()
            : base()
        {
        }

        public RALDARENDriverException(object source, string message)
            : base(message)
        {
            this.Source = source.GetType().ToString();
        }
    }

    public class RALDARENWriteErrorException : Exception
    {
        public RALDARENWriteErrorException()
            : base()
        {
        }
    }

    public class RALDARENReadErrorException : Exception
    {
        public RALDARENReadErrorException()
            : base()
        {
        }
    }
}
