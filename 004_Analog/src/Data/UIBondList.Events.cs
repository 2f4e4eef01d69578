/*
 * Hooks run on list changes. They keep each UIBinding's _uiBonds pointing to the list that holds
 * it and raise BondAdded, BondRemoved and BondChanged.
 */
using System;
using System.Collections;

namespace Analog.Data
	{
	public partial class UIBondList
		{
		/// <summary>
		/// Index of the bond in the list, or -1 if it is absent.
		/// </summary>
		internal int IndexOf(UIBinding bond)
			{
			return List.IndexOf(bond);
			}

		internal void OnBondAdded(int index, UIBinding bond)
			{
			bond._uiBonds = this;
			if (BondAdded!=null)
				BondAdded(this, new BondEventArgs(bond));
			}

		internal void OnBondRemoved(int index, UIBinding bond)
			{
			// Cleared only while it still points here, so a bond already taken by another list
			// keeps that link.
			if (bond._uiBonds==this)
				bond._uiBonds = null;
			// Its events are cleared before BondRemoved is raised.
			bond.ClearEvents();
			if (BondRemoved!=null)
				BondRemoved(this, new BondEventArgs(bond));
			}

		internal void OnBondChanged(int index, UIBinding bond)
			{
			if (BondChanged!=null)
				BondChanged(this, new BondEventArgs(bond));
			}
		}
	}
