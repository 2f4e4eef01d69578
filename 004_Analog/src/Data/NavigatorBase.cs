using System;
using System.Collections;
using System.Collections.Generic;

namespace Analog.Data
	{
	/// <summary>
	/// NavigatorBase collects child fields of a certain parent field on startup via reflection.
	/// It provides all methods which are needed for navigation within the data tree.
	/// </summary>
	public abstract class NavigatorBase : ICollection
		{
		/// <summary>
		/// Maps each node key to its NodeInfo. It also serves as the lock object for scanning and
		/// enumeration.
		/// </summary>
		protected Hashtable infoList = new Hashtable();
		private NodeInfo _topNodeInfo;
		protected internal object _topKey;

		/// <summary>
		/// Lists all possible child from a node
		/// </summary>
		/// <param name="node"></param>
		/// <returns>A collection of all child nodes</returns>
		protected abstract ICollection GetItemsOfNode(object node);

		protected abstract object GetKey(object key, object node, int index);

		protected abstract string GetName(object node);


		public NavigatorBase()
			{
			}
		public NavigatorBase(bool project, object topNode)
			{
			Init(topNode, null);
			}

		/// <summary>
		/// Initialize the object tree with a starting point
		/// </summary>
		/// <param name="topKey">The absolute address of a node</param>
		public virtual void Init(object topKey, NodeInfo topInfo)
			{
			// A null topKey keeps the previous top key. The list is always cleared before
			// rescanning.
			if (!(topKey==null))
				_topKey = topKey;
			infoList.Clear();
			ScanRecure(_topKey, topInfo);
			}

		/// <summary>
		/// Clears the whole tree. A call of Update would update the tree.
		/// </summary>
		public void Clear()
			{
			infoList.Clear();
			}

		/// <summary>
		/// Updates the whole tree
		/// </summary>
		public virtual void Update()
			{
			Clear();
			// Clear runs before the lookup, so infoList[_topKey] is always null here and the root
			// NodeInfo is rebuilt by ScanRecure.
			ScanRecure(_topKey, _topKey!=null ? infoList[_topKey] as NodeInfo : null);
			}
		public virtual void UpdateAfter(object key)
			{
			}

		/// <summary>
		/// Recursively scans the tree
		/// </summary>
		/// <param name="key">Absolute address of the current node</param>
		/// <param name="atNodeInfo">Information about the node</param>
		protected virtual void ScanRecure(object key, NodeInfo atNodeInfo)
			{
			if (key==null)
				return;
			// A root with no info gets a fresh NodeInfo with no node and no parents, marked
			// Performed.
			if (atNodeInfo==null)
				{
				infoList[key] = atNodeInfo = new NodeInfo(key, _topKey, null, null);
				atNodeInfo.Performed = true;
				}
			object atNode = atNodeInfo.Node!=null ? atNodeInfo.Node : key;
			ICollection list;
			lock(infoList)
				{
				// Children are fetched and copied under the lock. Recursion runs outside it, so a
				// subtree can change between levels.
				list = GetItemsOfNode(atNode);
				}
			if (list!=null)
				{
				// The parent chain is extended once per level. Each child gets its own clone so
				// siblings do not share one array.
				object[] parents = AddToParents(atNodeInfo.Parents, atNodeInfo.Node);
				object[] copy = null;
				lock(infoList)
				{
				copy = new object[list.Count];
				list.CopyTo(copy, 0);
				}
				for (int index=0; index<copy.Length; index++)
					{
					NodeInfo info;
					object obj = copy[index];
					object subkey = GetKey(key, obj, index);
					lock(infoList)
						{
						infoList[subkey] = info = new NodeInfo(subkey, _topKey, obj, (object[])parents.Clone());
						}
						ScanRecure(subkey, info);
						}
					}
				}

		/// <summary>
		/// Adds a node to the parents list
		/// </summary>
		protected object[] AddToParents(object[] parents, object node)
			{
			// Null parents count as empty; for example, [a] plus b gives [a, b]. A new array is
			// returned and the input is left unchanged.
			List<object> objects = parents==null ? new List<object>() : new List<object>(parents);
			objects.Add(node);
			return objects.ToArray();
			}

		/// <summary>
		/// Returns information about a specific node
		/// </summary>
		/// <param name="node">Node to get information about</param>
		/// <returns>Information about the specific node</returns>
		public NodeInfo GetNodeInfo(object node)
			{
			// Index -1 asks GetKey for the node's absolute key, independent of any parent key.
			return this[GetKey(null, node, -1)];
			}

		/// <summary>
		/// Puts a node into the tree under its key (used when a tree is read back).
		/// </summary>
		internal void SetNodeInfo(object key, NodeInfo info)
			{
			lock(infoList)
				infoList[key] = info;
			}

		public NodeInfo this[object key]
			{
			get
				{
				return infoList[key] as NodeInfo;
				}
			}

		public object TopNode
			{
			get
				{
				if (_topKey==null)
					return null;
				return this[_topKey].Node;
				}
			}
		public object TopKey
			{
			get
				{
				return _topKey;
				}
			}

		#region ICollection Members
		public IEnumerator GetEnumerator()
			{
			ICollection collect = infoList.Keys;
			// Keys are copied into a snapshot, so changes to the tree during enumeration do not
			// disturb the returned enumerator.
			object[] objects = new object[Count];
			int index = 0;
			lock(infoList)
				{
				foreach (object obj in collect)
					objects[index++] = obj;
				}
			return objects.GetEnumerator();
			}
		public void CopyTo(Array array, int index)
			{
			ICollection collect = infoList.Keys;
			int rank = array.Rank;
			object[] objects;
			lock(collect)
			{
			objects = new object[collect.Count];
			collect.CopyTo(objects, 0);
			}
			// The bound is checked against the last dimension. Example: a [3,5] array with index 1
			// and 4 keys passes because 1+4 ≤ 5, and the keys go to [1,0] through [1,3].
			if (index + objects.Length > array.GetLength(rank-1))
				throw new ArgumentOutOfRangeException("index or array ");
			switch (rank)
				{
				case 1:
					objects.CopyTo(array, index);
					break;
				case 2:
					{
					int length0 = objects.Length;
					for(int n=0; n<length0; n++)
						array.SetValue(objects[n], new int[]{index, n});
					}
					break;
				case 3:
					{
					int length0 = objects.Length;
					for(int n=0; n<length0; n++)
						array.SetValue(objects[n], new int[] { index, n, 0 });
					}
					break;
				// Arrays of rank above 3 are rejected.
				default:
					throw new ArgumentOutOfRangeException("Unknown array type");
				}
			}
		public bool IsSynchronized
			{
			get
				{
				return infoList.IsSynchronized;
				}
			}
		public int Count
			{
			get
				{
				return infoList.Count;
				}
			}
		public object SyncRoot
			{
			get
				{
				return infoList.SyncRoot;
				}
			}
		#endregion
		}
	}
