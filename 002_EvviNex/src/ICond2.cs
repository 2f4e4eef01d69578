/*
 * Empty interface named by Condition2's RequiredAlgIntf attribute; CondAlg2 implements it.
 */
namespace EvviNex
{
    public interface ICond2
    {
    }
}
