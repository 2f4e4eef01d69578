/*
 * Keeps the bonds of one UIData in insertion order and reports each addition, removal or change
 * together with the bond's list index. Bonds are found by position or by the control they hold.
 */
using System;
using System.Collections;

namespace Analog.Data
	{
	/// <summary>
	/// Holds the bonds between a UIData and its controls.
	/// </summary>
	public partial class UIBondList : CollectionBase
		{
		public UIBondList() : base()
			{}
		internal void AddBond(UIBinding bond)
			{
			List.Insert(Count, bond);
			OnBondAdded(List.IndexOf(bond), bond);
			}
		internal void RemoveBond(UIBinding bond)
			{
			IList list = List;
			// The index is read before removal so the removed event reports the position the bond
			// held.
			int index = list.IndexOf(bond);
			list.Remove(bond);
			OnBondRemoved(index, bond);
			}
		internal void SuspendBond(UIBinding bond, bool sourceUpdate, bool ctrlUpdate)
			{
			bond.SuspendBond(sourceUpdate, ctrlUpdate);
			OnBondChanged(List.IndexOf(bond), bond);
			}
		internal void PerformBondChanged(UIBinding bond)
			{
			OnBondChanged(List.IndexOf(bond), bond);
			}


		internal UIBinding this[object ctrl]
			{
			get
				{
				// Linear search: the first bond whose control matches wins, and null means no bond
				// holds that control.
				foreach (UIBinding bond in List)
					if (bond.CompareBondControl(ctrl))
						return bond;
				return null;
				}
			}
		internal UIBinding this[int index]
			{
			get 
				{
				return ((IList)List)[index] as UIBinding;
				}
			}


		internal event BondEventHandler BondChanged;
		internal event BondEventHandler BondRemoved;
		internal event BondEventHandler BondAdded;
		}
	}
