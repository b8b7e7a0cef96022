/*
 * Contract for a single entry point that receives exceptions.
 */
using System;

namespace EvteRio.Contracts
{
    public interface IExceptionHandler
    {
        void HandleException(Exception ex);
    }
}
