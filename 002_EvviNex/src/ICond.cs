/*
 * Empty interface named by Condition's RequiredAlgIntf attribute; CondAlg implements it.
 */
namespace EvviNex
{
    public interface ICond
    {
    }
}
