/*
 * Contract for a UI object that receives CUSTOM-published exceptions as events.
 */
namespace Selletor.CloudBackup.ExceptionBlock
{
    public interface IExceptionPublishable
    {
        event ExceptionEventHandler OnException;
        void RaiseExceptionEvent(ExceptionEventArgs eArgs);
    }
}
