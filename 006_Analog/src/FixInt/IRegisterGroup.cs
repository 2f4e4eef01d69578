using Analog.Data;

namespace Analog.FixInt
{
	/// <summary>
	/// Summary description for IRegisterGroup.
	/// </summary>
	public interface IRegisterGroup : IUIGroup
	{
		/// <summary>
		/// Whether the group's registers occupy adjacent addresses.
		/// </summary>
		bool Contiguous {get;}
		/// <summary>Read the register values from the IC.
		/// <p>The implementation should cause the values of this and all
		/// child <see cref="IRegister"/>s to be read from the IC and then
		/// cause applicable <see cref="IRegisterChanging"/>
		/// or <see cref="IRegisterChanged"/>
		/// events to be fired to help synchronize the UI.</p>
		/// </summary>
		void PerformReadBack();
		/// <summary>
		/// Returns true when the change succeeds; force writes even when no change appears needed.
		/// </summary>
		bool PerformChange(bool onChild, bool force, bool release, bool readBack);
		bool AutoReadBack{get; set;}
	}
}
