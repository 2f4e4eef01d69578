namespace WeldeLin.CustomGrid
{
	/// <summary>
	/// A cell the grid can edit: StartEdit shows its edit box, FinishEdit takes the typed value
	/// and hides the box.
	/// </summary>
	public interface IEditField
	{
		void StartEdit();
		void FinishEdit();
		bool AutoStartEdit
		{
			get;
			set;
		}
	}
}
