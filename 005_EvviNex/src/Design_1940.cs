/*
 * Restores and saves a designer cell in one of two serialized layouts, picking the layout from a
 * magic number, and forwards packages from the designer window. The deserializing constructor must
 * settle newVersion before it calls InitializeDesignWindow, because that flag decides whether the
 * window gets a fresh NewDesignAlg or the existing algs[0]. The later casts to NewDesignAlg or
 * DesignAlg rely on that same choice. GetObjectData writes the same key set that the matching
 * constructor branch reads back. OnPackageReceived is subscribed to the window's cell adapter and
 * runs for each package it receives.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.ComponentModel;
using Analog.BaseLib.Cell;
using Analog.BaseLib.IC;
using Analog.BaseLib.ICGraph;
using Analog.BaseLib.Algorithm;
using VISADAQ1934;
using SigmaStudioNew.VisualDesigner;
using SigmaStudioFW;

namespace EvviNex {
	[Serializable]
	[
		ToolboxItem(false),
		RequiredAlgIntfAttribute(new Type[]{typeof(IDesign)}),
		Stacking(Analog.BaseLib.Cell.StackingAttribute.StackDir.Bi),
		Description("New Designer Control"),
		Category("Designer Controls"),
		CellFriendlyName("Design")
	]
	public partial class Design_1940  : BaseCell {

		public NewDesignerWnd DesignWin
		{
			get { 
				return designWin; 
			}
		}

		// A cell built this way gets no design window from this class; only the deserializing
		// constructor calls InitializeDesignWindow.
		public Design_1940() : base() {
			InitializeComponent();
		}

		public Design_1940(SerializationInfo info, StreamingContext context) : base(info, context){
			// The magic value marks the legacy layout. Any other value keeps the current
			// newVersion setting, and prop16 is then not read.
			if (info.GetInt32("Sigma1940~Form~prop1") == 0x12345678) {
				if (info.GetBoolean("Sigma1940~Form~prop16"))
					this.initFinished = true;
				this.newVersion = false;
			}
			// newVersion must already be final here, because the window's algorithm type, and so
			// the casts below, depend on it.
			InitializeDesignWindow();

			if (this.newVersion)
			{
				// The current layout carries only these four strings. SerializationInfo throws if
				// any of these keys is missing.
				designWin.DesignerName = info.GetString("DesignerName");
				designWin.ChipName = info.GetString("ChipName");
				designWin.Paragon = info.GetString("Paragon");
				designWin.Settings = info.GetString("Settings");

				((NewDesignAlg)DesignWin.Algorithm).DesignerName = designWin.DesignerName;
				((NewDesignAlg)DesignWin.Algorithm).Sigma1940.Chip_Name = designWin.ChipName;
				((NewDesignAlg)DesignWin.Algorithm).Sigma1940.Paragon = designWin.Paragon;
				((NewDesignAlg)DesignWin.Algorithm).Sigma1940.Settings = designWin.Settings;
			}

			if(!newVersion)
			{
				// This repeats the magic check so that InitializeForm runs only for a legacy
				// stream whose prop16 flag is true.
				if (info.GetInt32("Sigma1940~Form~prop1") == 0x12345678) {
					if (info.GetBoolean("Sigma1940~Form~prop16")) {
						InitializeForm();
						this.initFinished = true;
					}
				}
				((DesignAlg)algs[0]).DesignerName = info.GetString("DesignerName");
				

				// These thirteen keys match the legacy branch of GetObjectData one for one.
				// DspBitWidth, DspCode and Comments stay on the window and are not copied into
				// Sigma1940.
				designWin.DesignerName = info.GetString("DesignerName");
				designWin.ChipName = info.GetString("ChipName");
				designWin.Paragon = info.GetString("Paragon");
				designWin.DspBitWidth = info.GetInt32("DspBitWidth");
				designWin.DspCode = (ArrayList)info.GetValue("DspCode", typeof(ArrayList));
				designWin.Comments = info.GetString("Comments");
				designWin.Settings = info.GetString("Settings");
				designWin.InputDataCheckSum = info.GetString("InputDataCheckSum");
				designWin.CounterSum = info.GetString("CounterSum");
				designWin.DataSum = info.GetString("DataSum");
				designWin.CSInfo = info.GetString("CSInfo");
				designWin.RCInfo = info.GetString("RCInfo");
				designWin.CSType = info.GetString("CSType");
				
				((DesignAlg)DesignWin.Algorithm).DesignerName = designWin.DesignerName;
				((DesignAlg)DesignWin.Algorithm).Sigma1940.Chip_Name = designWin.ChipName;
				((DesignAlg)DesignWin.Algorithm).Sigma1940.Paragon = designWin.Paragon;
				((DesignAlg)DesignWin.Algorithm).Sigma1940.Settings = designWin.Settings;
				((DesignAlg)DesignWin.Algorithm).Sigma1940.InputDataCheckSum = designWin.InputDataCheckSum;
				((DesignAlg)DesignWin.Algorithm).Sigma1940.CounterSum = designWin.CounterSum;
				((DesignAlg)DesignWin.Algorithm).Sigma1940.DataSum = designWin.DataSum;
				((DesignAlg)DesignWin.Algorithm).Sigma1940.CSInfo = designWin.CSInfo;
				((DesignAlg)DesignWin.Algorithm).Sigma1940.RCInfo = designWin.RCInfo;
				((DesignAlg)DesignWin.Algorithm).Sigma1940.CSType = designWin.CSType;
			}
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext context) {
			base.GetObjectData(info, context);
			// Always written, so the constructor can tell which layout follows: the magic number
			// only for the legacy layout.
			info.AddValue("Sigma1940~Form~prop1", newVersion ? 0 : 0x12345678);		// Magic number
			// Written in both layouts. The constructor reads it only when the magic number is
			// present.
			info.AddValue("Sigma1940~Form~prop16", initFinished);

			if (newVersion)
			{				
				info.AddValue("DesignerName", designWin.DesignerName);
				info.AddValue("ChipName", designWin.ChipName);
				info.AddValue("Paragon", designWin.Paragon);
				info.AddValue("Settings", designWin.Settings);
			}
			else
			{
				// Save the new designer variables too so it will make it so that if we go back to the old version of SS, 
				// the PTs will save
				info.AddValue("DesignerName", ((DesignAlg)algs[0]).DesignerName );
				info.AddValue("ChipName", designWin.ChipName);
				info.AddValue("Paragon", designWin.Paragon);
				info.AddValue("DspBitWidth", designWin.DspBitWidth);
				info.AddValue("DspCode", designWin.DspCode);
				info.AddValue("Comments", designWin.Comments);
				info.AddValue("Settings", designWin.Settings);
				info.AddValue("InputDataCheckSum", designWin.InputDataCheckSum);
				info.AddValue("CounterSum", designWin.CounterSum);
				info.AddValue("DataSum", designWin.DataSum);
				info.AddValue("CSInfo", designWin.CSInfo);
				info.AddValue("RCInfo", designWin.RCInfo);
				info.AddValue("CSType", designWin.CSType);
			}
		}

		public override void FinishDeserialize() {
		}

		public void  InitializeDesignWindow() {
			// Each call makes a new window and a new PackageReceived subscription on that window.
			designWin = new NewDesignerWnd();
			designWin.Algorithm = newVersion ? (object)new NewDesignAlg() : algs[0];
			designWin.CellAdapter.PackageReceived += new PackageReceivedHandler(OnPackageReceived);
		}

		// Only the current layout exposes the window as the control. The legacy layout returns
		// null.
		public override Control CreateAlgCtrl(int a) {
			if (newVersion)
				return designWin;
			else
				return null;
		}

		public bool IsDesignWindowCreated() {
			if (newVersion)
				return true;
			else
				return false;
		}

		private void designWin_DataGridClick(object sender, System.EventArgs e)
		{
		}


		public override void PackData(object sender, EventArgs evt) {
		}

		public string GetParamList() {
			return "";
		}

		// The bit width comes from SSource when it is set. SSink is consulted only when SSource is
		// null.
		private void OnPackageReceived(object sender, Package pack) {
			// Check how the algorithms are connected.
			// If this actor is generating dsp code, don't add it's code to DspCode
			//  because it will screw up the design control for actors to the right.
			
			DesignAlg alg = (DesignAlg)algs[0];

			// Pick up DspBitWidth
			if (alg.SSource != null)
			{
				Package s = alg.SSource;
				// The source side tests Package.Source, but the sink side below tests SourceClass.
				if (s.Source is IAutoCodeGen)
				{
					DesignWin.DspBitWidth = s.BitWidth;
				} 
			}
			else if (alg.SSink != null)
			{
				Package s = alg.SSink;
				if (s.SourceClass is IAutoCodeGen)
				{
					DesignWin.DspBitWidth = s.BitWidth;
				} 
			}
			// The package is passed on when there is no source, when the source is not an
			// IAutoCodeGen, or when it is a DoubleKnob_NEW or RoomCellFile. For example, any other
			// IAutoCodeGen source blocks the call.
			if (alg.SSource == null
				|| !(alg.SSource.Source is IAutoCodeGen)
				|| (alg.SSource.Source is DoubleKnob_NEW
					|| alg.SSource.Source is RoomCellFile))
			{
				// Both an observed parameter and existing DspCode are required before epackPacket
				// is called.
				if (this.DesignWin.CellAdapter.ObservedParam != null
					&& alg.Sigma1940.DspCode != null)
				{
					epackPacket(sender, pack);
				}
			}
		}

		private void OnDesignerEvent(object sender, System.EventArgs e) {
		}

		private void OnDesignerCancel(object sender, System.ComponentModel.CancelEventArgs e) {
		}

		public override void  CloseChildForms()
		{
		}

		private void OnDesignerClosed(object sender, System.EventArgs e) {
		}
	}
}
