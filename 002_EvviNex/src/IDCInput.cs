/*
 * Empty interface named by the DC cell's RequiredAlgIntf attribute; DCInputAlg implements it.
 */
namespace EvviNex
{
    public interface IDCInput
    {
    }
}
