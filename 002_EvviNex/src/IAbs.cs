/*
 * Empty interface named by the Abs cell's RequiredAlgIntf attribute; AbsAlg implements it.
 */
namespace EvviNex
{
    public interface IAbs
    {
    }
}
