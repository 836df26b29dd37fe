/*
 * Callback signature that receives the payload of a published exception.
 */
namespace Selletor.CloudBackup.ExceptionBlock
{
    public delegate void ExceptionEventHandler(ExceptionEventArgs expEvtArgs);
}
