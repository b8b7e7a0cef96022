/*
 * Reports an exception's message to the user under a fixed title, and ends the process when the
 * exception is a UserCommunicatorException.
 */
using System;
using VELVORA.Core.Contracts;
using VELVORA.Core.Extensions;
using EvteRio.Contracts;
using VELVORA.Core.Exceptions;

namespace EvteRio.Controller
{
    internal class ExceptionHandler : IExceptionHandler
    {
        private readonly IUserCommunicator communicator;

        public ExceptionHandler(IUserCommunicator communicator)
        {
            this.communicator = communicator;
        }

        public void HandleException(Exception ex)
        {
            var title = "GEObüro als BELSATEC exportieren";
            var text = ex.Message;

            communicator.Error(title, text, ex);

            // Only this exception type ends the process; all other exceptions return to the caller
            // once they have been reported.
            if (ex is UserCommunicatorException)
                Environment.Exit(0);
        }
    }
}
