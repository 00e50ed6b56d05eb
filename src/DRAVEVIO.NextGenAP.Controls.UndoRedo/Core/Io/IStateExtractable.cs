/*
 * Interface with no members that restored states are returned as.
 */
namespace Dravevio.NextGenAP.Core.Io
{
    public interface IStateExtractable
    {
    }
}
