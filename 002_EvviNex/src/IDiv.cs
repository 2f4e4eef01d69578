/*
 * Empty interface named by Division's RequiredAlgIntf; DivisionAlg1 and DivisionAlg2 both
 * implement it.
 */
namespace EvviNex
{
    public interface IDiv
    {
    }
}
