/*
 * Empty interface that LinGain names in its RequiredAlgIntf attribute.
 */
namespace EvviNex
{
    public interface IGain
    {
    }
}
