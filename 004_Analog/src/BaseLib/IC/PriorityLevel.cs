namespace Analog.BaseLib.IC
{
    /// <summary>
    /// Declaration order gives High = 0, Medium = 1 and Low = 2. default(PriorityLevel) is High,
    /// and a larger number means lower priority.
    /// </summary>
    public enum PriorityLevel 
    {
        /// <summary>
        /// High priority
        /// </summary>
        High, 

        /// <summary>
        /// Medium priority
        /// </summary>
        Medium, 
        
        /// <summary>
        /// Low priority
        /// </summary>
        Low, 
    }   // end of enum PriorityLevel
}   // end of namespace Analog.BaseLib.IC
