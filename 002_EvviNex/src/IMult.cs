/*
 * Empty interface named by Mult's RequiredAlgIntf attribute; MultAlg implements it.
 */
namespace EvviNex
{
    public interface IMult
    {
    }
}
