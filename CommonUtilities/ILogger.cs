/*
 * Declares logging at info, warn, debug, error and fatal levels; the error and fatal methods can
 * also take an exception.
 */
using System;

namespace CommonUtilities
{
    public interface ILogger
    {
        void Info(string message);

        void Warn(string message);

        void Debug(string message);

        void Error(string message);

        void Error(string message, Exception x);

        void Error(Exception x);

        void Fatal(string message);

        void Fatal(Exception x);
    }
}
