namespace Analog.Data
{
    // Combined numeric/3state/text source data;
    public interface IUIData : IDataSource, ITextSource
    {
        /// <summary>
        /// Typed object, so the interface puts no type on the owner.
        /// </summary>
        object Owner { get; set; } // Pointer to external owner;
    }
}
