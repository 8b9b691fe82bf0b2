// Stands in for the model side of the Aga.Controls TreeViewAdv library (TreeModel, Node): a tree of
// nodes that tells the view synchronously about every insertion, removal and text change.
using System;
using System.Collections.ObjectModel;

namespace Aga.Controls.Tree
{
	public class Node
	{
		private readonly NodeCollection _nodes;
		private Node _parent;
		private int _index = -1;
		private string _text;
		internal TreeModel Model;

		public Node()
			: this(string.Empty)
		{
		}

		public Node(string text)
		{
			_text = text;
			_nodes = new NodeCollection(this);
		}

		public virtual string Text
		{
			get { return _text; }
			set
			{
				if (_text != value)
				{
					_text = value;
					TreeModel model = FindModel();
					if (model != null)
						model.OnNodeChanged(this);
				}
			}
		}

		public object Tag { get; set; }

		public Collection<Node> Nodes
		{
			get { return _nodes; }
		}

		/// <summary>Setting it removes the node from its old parent and appends it to the new parent's Nodes.</summary>
		public Node Parent
		{
			get { return _parent; }
			set
			{
				if (value != _parent)
				{
					if (_parent != null)
						_parent.Nodes.Remove(this);
					if (value != null)
						value.Nodes.Add(this);
				}
			}
		}

		public int Index
		{
			get { return _index; }
		}

		public Node PreviousNode
		{
			get { return _parent != null && _index > 0 ? _parent.Nodes[_index - 1] : null; }
		}

		public Node NextNode
		{
			get { return _parent != null && _index < _parent.Nodes.Count - 1 ? _parent.Nodes[_index + 1] : null; }
		}

		internal TreeModel FindModel()
		{
			Node node = this;
			while (node._parent != null)
				node = node._parent;
			return node.Model;
		}

		private class NodeCollection : Collection<Node>
		{
			private readonly Node _owner;

			public NodeCollection(Node owner)
			{
				_owner = owner;
			}

			protected override void InsertItem(int index, Node item)
			{
				if (item == null)
					throw new ArgumentNullException("item");
				if (item._parent == _owner)
					return;
				if (item._parent != null)
					item._parent.Nodes.Remove(item);
				item._parent = _owner;
				base.InsertItem(index, item);
				Renumber(index);
				TreeModel model = _owner.FindModel();
				if (model != null)
					model.OnNodeInserted(_owner, index, item);
			}

			protected override void RemoveItem(int index)
			{
				Node item = this[index];
				item._parent = null;
				item._index = -1;
				base.RemoveItem(index);
				Renumber(index);
				TreeModel model = _owner.FindModel();
				if (model != null)
					model.OnNodeRemoved(_owner, index, item);
			}

			protected override void SetItem(int index, Node item)
			{
				RemoveAt(index);
				Insert(index, item);
			}

			protected override void ClearItems()
			{
				foreach (Node node in this)
				{
					node._parent = null;
					node._index = -1;
				}
				base.ClearItems();
				TreeModel model = _owner.FindModel();
				if (model != null)
					model.OnNodesCleared(_owner);
			}

			private void Renumber(int from)
			{
				for (int i = from; i < Count; i++)
					this[i]._index = i;
			}
		}
	}

	public class TreeModel
	{
		private readonly Node _root;

		/// <summary>
		/// Changes are reported here through internal events that pass the parent, the index and
		/// the node as plain arguments, while the library's TreeModel implements ITreeModel and
		/// raises public NodesInserted, NodesRemoved, NodesChanged and StructureChanged events
		/// carrying TreeModelEventArgs.
		/// </summary>
		internal event Action<Node, int, Node> NodeInserted;
		internal event Action<Node, int, Node> NodeRemoved;
		internal event Action<Node> NodesCleared;
		internal event Action<Node> NodeChanged;

		public TreeModel()
		{
			_root = new Node();
			_root.Model = this;
		}

		public Node Root
		{
			get { return _root; }
		}

		public Collection<Node> Nodes
		{
			get { return _root.Nodes; }
		}

		internal void OnNodeInserted(Node parent, int index, Node node)
		{
			if (NodeInserted != null)
				NodeInserted(parent, index, node);
		}

		internal void OnNodeRemoved(Node parent, int index, Node node)
		{
			if (NodeRemoved != null)
				NodeRemoved(parent, index, node);
		}

		internal void OnNodesCleared(Node parent)
		{
			if (NodesCleared != null)
				NodesCleared(parent);
		}

		internal void OnNodeChanged(Node node)
		{
			if (NodeChanged != null)
				NodeChanged(node);
		}
	}
}
