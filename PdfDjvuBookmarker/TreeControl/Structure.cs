/*
 * Edits a table-of-contents tree shown in a TreeViewAdv and stored in a TreeModel, where each
 * node's Tag is a MyNode carrying an integer Id, a caption and a destination. Many operations
 * treat Id order as document order: range operations pick nodes with Id at or above the selected
 * one, and inserts and deletes shift every later Id by ShiftId so the numbering stays contiguous.
 * Structural edits are wrapped in BeginUpdate/EndUpdate, then reselect by Id. Nearly every
 * mutating method ends with SetChanged, which raises StructureChanged, and methods that alter page
 * numbers also raise PageNumberChanged. Shift and Ctrl state saved by SetModifiers widens which
 * siblings ShiftRight and ShiftLeft move when only one node is selected.
 */
using PdfDjvuBookmarker.Destination;
using Aga.Controls.Tree;
using Aga.Controls.Tree.NodeControls;
using System.Collections.Generic;
using System.Windows.Forms;
using System;
using System.Text;
using System.Runtime.CompilerServices;
using System.Drawing;
using Localizer;

namespace PdfDjvuBookmarker.TreeControl
{
    /// <summary>
    /// Реализует методы для обработки дерева в контроле TreeViewAdv
    /// </summary>
    public class Structure
    {
        /// <summary>
        /// The view whose AllNodes and selection drive every operation; each TreeNodeAdv Tag is
        /// cast to MyNode or Node.
        /// </summary>
        private TreeViewAdv _tree;
        /// <summary>
        /// Root collection of the model, used whenever a node's parent reports Index -1, meaning
        /// the node sits at top level.
        /// </summary>
        private TreeModel _model;

        /// <summary>
        /// Both modifier flags start released, so ShiftRight and ShiftLeft move only the selected
        /// node until SetModifiers is called.
        /// </summary>
        public Structure(TreeViewAdv tree, TreeModel model)
        {
            _tree = tree;
            _model = model;
            _shift = false;
            _control = false;
        }

        /// <summary>
        /// Backing delegate invoked directly by the Changed setter.
        /// </summary>
        event StructureChangedEventHandler _structureChanged;
        /// <summary>
        /// Событие, возникающее при изменении структуры
        /// </summary>
        public event StructureChangedEventHandler StructureChanged
        {
            // Synchronized on an instance accessor locks this object while subscribing, so
            // concurrent add and remove calls do not interleave.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                _structureChanged += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                _structureChanged -= value;
            }
        }

        /// <summary>
        /// Backing delegate invoked by ShiftDelta, SetDestination and
        /// ReplaceAllNamedDestinationsWithPageNumbers after destinations change.
        /// </summary>
        event PageNumberChangedEventHandler _pageNumberChanged;
        /// <summary>
        /// Событие, возникающее при смене текущего номера страницы
        /// </summary>
        public event PageNumberChangedEventHandler PageNumberChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                _pageNumberChanged += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                _pageNumberChanged -= value;
            }
        }

        /// <summary>
        /// Backing value for Changed.
        /// </summary>
        private bool _changed;
        /// <summary>
        /// Only stored and exposed through ChangedByBookmarker; nothing in this class reads it.
        /// </summary>
        private bool _changedByBookmarker;

        public bool ChangedByBookmarker
        {
            get { return _changedByBookmarker; }
            set { _changedByBookmarker = value; }
        }

        /// <summary>
        /// Флаг изменения структуры, распознанной ранее другим способом
        /// </summary>
        public bool Changed
        {
            // Assigning either true or false raises StructureChanged, so clearing the flag also
            // notifies subscribers.
            set
            {
                _changed = value;
                _structureChanged();
            }
            get
            {
                return _changed;
            }
        }

        /// <summary>
        /// Common final step of the editing methods below.
        /// </summary>
        public void SetChanged()
        {
            Changed = true;
        }

        /// <summary>
        /// Сдвигает страницу назначения заголовка, выделенного в контроле TreeViewAdv
        /// </summary>
        /// <param name="djvuPage">Текущий номер страницы DjVu</param>
        /// <param name="isGroupShift">Истина - смещение всей группы страниц на заданный сдвиг</param>
        public void ShiftTo(int djvuPage, bool isGroupShift)
        {
            // Only Page destinations are shifted; any other destination type leaves the tree
            // untouched and raises no event. Example: selected page 10 and djvuPage 14 give delta
            // 4.
            IDestination dest = GetSelectedNode().Destination;

            if (dest is Page)
            {
                int delta = djvuPage - (dest as Page).PageNumber;
                ShiftDelta(delta, isGroupShift);
            }
        }

        /// <summary>
        /// Сдвигает страницу назначения, выделенного заголовка в контроле TreeViewAdv
        /// </summary>
        /// <param name="delta">Величина сдвига по номерам страниц</param>
        public void ShiftDelta(int delta, bool isGroupShift)
        {
            // With isGroupShift every node whose Id is at or above the selected Id is shifted,
            // which covers the selected node and everything after it in document order; otherwise
            // only the node with exactly that Id. Example: selId 5 and delta -2 move Ids 5, 6, 7
            // and so on two pages back. Both events fire even if TryShift changes nothing.
            int selId = (_tree.SelectedNode.Tag as MyNode).Id;
            foreach (TreeNodeAdv node in _tree.AllNodes)
            {
                // && binds tighter than ||, so this reads as (group and Id >= selId) or (single
                // and Id == selId).
                if ((isGroupShift && (node.Tag as MyNode).Id >= selId || !isGroupShift && (node.Tag as MyNode).Id == selId)
                    )
                    (node.Tag as MyNode).Destination.TryShift(delta);
            }
            SetChanged();
            _pageNumberChanged();
        }
      
        /// <summary>
        /// Выравнивает X и/или Y у всех элементов структуры по текущему положению
        /// </summary>
        /// <param name="applyToX">Истина - выравнивать по X</param>
        /// <param name="applyToY">Истина - выравнивать по Y</param>
        public void SetAllLocationsAsCurrent(bool applyToX, bool applyToY)
        {
            // The reference point comes from the selected node; when nothing is selected or its
            // destination is not a Page it is (0,0), which is then applied to every node.
            PointF pt = this.GetSelectedNodeLocation();
            foreach (TreeNodeAdv node in _tree.AllNodes)
            {
                UpdateLocation(applyToX, applyToY, pt, node.Tag as MyNode);
            }
            SetChanged();
        }

        /// <summary>
        /// Delegates to the destination so each destination type decides how the X and Y flags
        /// affect it.
        /// </summary>
        private void UpdateLocation(bool applyToX, bool applyToY, PointF point, MyNode node)
        {
            node.Destination.UpdateLocation(applyToX, applyToY, point);
        }

        /// <summary>
        /// Выравнивает X и/или Y у следующих элементов структуры по текущему положению
        /// </summary>
        /// <param name="applyToX">Истина - выравнивать по X</param>
        /// <param name="applyToY">Истина - выравнивать по Y</param>
        public void SetNextLocationsAsCurrent(bool applyToX, bool applyToY)
        {
            // Uses the same Id-ordered range as a group shift: the selected node and all nodes
            // after it receive its location.
            MyNode selectedNode = this._tree.SelectedNode.Tag as MyNode;
            int selId = selectedNode.Id;
            PointF pt = this.GetSelectedNodeLocation();
            foreach (TreeNodeAdv node in _tree.AllNodes)
            {
               
                if ((node.Tag as MyNode).Id >= selId)
                {
                    UpdateLocation(applyToX, applyToY, pt, node.Tag as MyNode);
                }
            }
            SetChanged();
        }

        /// <summary>
        /// Выравнивает X и/или Y у всех выделенных элементов структуры по текущему положению
        /// </summary>
        /// <param name="applyToX">Истина - выравнивать по X</param>
        /// <param name="applyToY">Истина - выравнивать по Y</param>
        public void SetSelectedLocationsAsCurrent(bool applyToX, bool applyToY)
        {
            // Every selected node, the primary one included, receives the primary selected node's
            // location.
            PointF pt = this.GetSelectedNodeLocation();
            foreach (TreeNodeAdv node in _tree.AllNodes)
            {
                if (node.IsSelected)
                {
                    UpdateLocation(applyToX, applyToY, pt, node.Tag as MyNode);
                }
            }
            SetChanged();
        }

        /// <summary>
        /// Only uppercase Roman digits match, so callers upper-case the text before testing.
        /// </summary>
        internal static bool IsRoman(char c)
        {
            return "IVXLCDM".Contains(c.ToString()); 
        }

        /// <summary>
        /// True only when every character is one of the seven Roman letters. Example: "XIV" passes,
        /// "XIA" fails at 'A'.
        /// </summary>
        public static bool IsRoman(string s)
        {
            foreach (char c in s)
            {
                if (!IsRoman(c))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Преобразует выделенные заголовки структуры в формат предложения
        /// </summary>
        public void LikeSentence()
        {
            // Carries across words: after a number in the second word position, the following word
            // is capitalised instead of lower-cased.
            bool isNumber = false;
            foreach (TreeNodeAdv item in _tree.AllNodes)
            {
                StringBuilder sb = new StringBuilder();
                if (item.IsSelected)
                {
                    string s = (item.Tag as MyNode).Text;
                    // The caption is split into sentences on '.', each trimmed of spaces and split
                    // into words on single spaces; the pieces are rejoined with ". " and " ".
                    string[] ss = s.Split('.');
                    for (int i = 0; i < ss.Length; i++)
                    {
                        string s2 = ss[i].Trim(' ');
                        string[] ss2 = s2.Split(' ');
                        for (int j = 0; j < ss2.Length; j++)
                        {
                            // Words made only of Roman letters after upper-casing are written in
                            // capitals. Example: "CHAPTER iv. THE END" becomes "Chapter IV. The
                            // end", assuming Templates.IsDigital rejects "END".
                            if (IsRoman(ss2[j].ToUpper()))
                            {
                                sb.Append(ss2[j].ToUpper());
                                // A Roman number in the second word of the first sentence marks a
                                // numbered heading, so the next word keeps a capital, as in "PART
                                // II INTRODUCTION" giving "Part II Introduction".
                                if (i == 0 && j == 1)
                                    isNumber = true;
                            }
                            else if (j == 1 && Templates.IsDigital(ss2[j]))
                            {
                                sb.Append(ss2[j]);
                                isNumber = true;
                            }
                            else if (j == 0 || isNumber)
                            {
                                isNumber = false;
                                sb.Append(ss2[j].Substring(0, 1).ToUpper() + ss2[j].Substring(1, ss2[j].Length - 1).ToLower());
                            }
                            else
                            {
                                sb.Append(ss2[j].ToLower());
                            }

                            if (j < ss2.Length - 1)
                                sb.Append(" ");
                        }
                        // Reset per sentence so the capital-after-number rule never reaches into
                        // the next sentence.
                        isNumber = false;
                        if (i < ss.Length - 1)
                            sb.Append(". ");
                    }
                    (item.Tag as MyNode).Text = sb.ToString();
                }
            }
            SetChanged();
        }

        /// <summary>
        /// Выдаёт выделенный элемент структуры
        /// </summary>
        /// <returns>Выделенный элемент структуры</returns>
        public MyNode GetSelectedNode()
        {
            // Returns null when nothing is selected; callers that dereference the result need a
            // selection.
            if (this._tree.SelectedNodes.Count > 0)
            {
                // SelectedNode is the primary selected node even when several are selected.
                return _tree.SelectedNode.Tag as MyNode;
            }
            return null;
        }

        /// <summary>
        /// Задаёт координаты назначения выделенного заголовка TreeViewAdv
        /// </summary>
        /// <param name="location">Координаты X и Y</param>
        public void SetSelectedNodeLocation(PointF location)
        {
            (this._tree.SelectedNode.Tag as MyNode).Destination.UpdateLocation(true, true, location);
            // Marks the structure changed but raises no PageNumberChanged, since only coordinates
            // change.
            SetChanged();
        }

        /// <summary>
        /// Выдаёт координаты назначения выделенного заголовка TreeViewAdv
        /// </summary>
        /// <returns>Запись положения выделенного заголовка</returns>
        public PointF GetSelectedNodeLocation()
        {
            // Returns a default PointF of (0,0) when nothing is selected or the destination is not
            // a Page.
            if (this._tree.SelectedNode != null)
            {
                IDestination dest = (this._tree.SelectedNode.Tag as MyNode).Destination;
                if (dest is Page)
                {
                    Page page = dest as Page;
                    return page.GetLocation();
                }
            }
            return new PointF();
        }

        /// <summary>
        /// Выдаёт последний дочерний элемент указанного элемента структуры
        /// (с учетом вложенности)
        /// </summary>
        /// <param name="parentNode">Указанный элемент структуры</param>
        /// <returns>Последний дочерний элемент структуры</returns>
        private MyNode GetLastChildNode(MyNode parentNode)
        {
            // Follows the last child repeatedly down to the deepest last descendant, which with Id
            // order as document order is the node with the highest Id in the subtree. Requires
            // parentNode to have at least one child.
            if (parentNode.Nodes[parentNode.Nodes.Count - 1].Nodes.Count > 0)
                return GetLastChildNode(parentNode.Nodes[parentNode.Nodes.Count - 1] as MyNode);
            else
                return parentNode.Nodes[parentNode.Nodes.Count - 1] as MyNode;
        }

        /// <summary>
        /// Вставляет пустой элемент после выбранного в контроле TreeViewAdv
        /// </summary>
        public void InsertAfter()
        {
            // Works only with exactly one selected node; the new node goes right after the
            // selected node among its siblings.
            if (_tree.SelectedNodes.Count != 1)
                return;

            _tree.BeginUpdate();
            // Index and parent are read before the model changes, since the insert would move
            // them.
            int index = _tree.SelectedNode.Index;
            TreeNodeAdv parentNode = _tree.SelectedNode.Parent;

            // ShiftId must run before the node enters the tree; otherwise ShiftId would find the
            // new node in AllNodes and shift it too.
            MyNode node = CreateNewNode(); 
            ShiftId(node.Id);

            // Index -1 marks the invisible root, so the node goes straight into the model's
            // top-level collection.
            if (parentNode.Index == -1)
            {
                _model.Nodes.Insert(index + 1, node);
            }
            else
            {
                (parentNode.Tag as Node).Nodes.Insert(index + 1, node);
            }

            // Selecting by Id works because the new node is the only one holding it after the
            // shift; BeginEdit then opens its caption for typing.
            SelectNode(node.Id);
            _tree.EndUpdate();
            BeginEdit(); 
        }

        /// <summary>
        /// Scrolls to the first node carrying the Id and stops.
        /// </summary>
        private void ScrollToNode(int id)
        {
            foreach (TreeNodeAdv item in this._tree.AllNodes)
            {
                if ((item.Tag as MyNode).Id == id)
                {
                    this._tree.ScrollTo(item);
                    break;
                }
            }
        }
        /// <summary>
        /// Создаёт пустой элемент структуры - сын выделенного элемента структуры
        /// </summary>
        /// <returns>Созданный элемент структуры</returns>
        private MyNode CreateNewNode()
        {
            // The Id goes right after the selected node's whole subtree. Example: selected Id 4
            // with descendants 5 and 6, 6 being the deepest last one, yields Id 7 and a clone of
            // node 6's destination; a selected leaf with Id 4 yields Id 5 and a clone of its own
            // destination.
            MyNode node = new MyNode(LocRMSingleton.Instance.GetString("NewTocElement")); 
            if ((this._tree.SelectedNode.Tag as MyNode).Nodes.Count > 0)
            {
                MyNode mn = GetLastChildNode(_tree.SelectedNode.Tag as MyNode);
                node.Id = mn.Id + 1;
                node.Destination = mn.Destination.Clone() as IDestination;
                
            }
            else
            {
                node.Id = (_tree.SelectedNode.Tag as MyNode).Id + 1;
                node.Destination = (_tree.SelectedNode.Tag as MyNode).Destination.Clone() as IDestination;
                
            }
            return node; 
        }

        /// <summary>
        /// Вставляет пустой элемент до выбранного в контроле TreeViewAdv
        /// </summary>
        public void InsertBefore()
        {
            // The new node takes over the selected Id; ShiftId then bumps the selected node and
            // everything after it by one, and the insert at the selected index places the new node
            // just before it.
            if (_tree.SelectedNodes.Count != 1)
                return;
            _tree.BeginUpdate();

            MyNode node = new MyNode(LocRMSingleton.Instance.GetString("NewTocElement")); 
            node.Id = (_tree.SelectedNode.Tag as MyNode).Id;
            node.Destination = (_tree.SelectedNode.Tag as MyNode).Destination.Clone() as IDestination;
            
            ShiftId(node.Id);
            
            // Top-level siblings live in the model; otherwise the parent's Node holds them.
            if (_tree.SelectedNode.Parent.Index == -1)
            {
                _model.Nodes.Insert(_tree.SelectedNode.Index, node);
            }
            else
            {
                (_tree.SelectedNode.Parent.Tag as Node).Nodes.Insert(_tree.SelectedNode.Index, node);
            }

            SelectNode(node.Id);
            _tree.EndUpdate();
            BeginEdit();
        }

        /// <summary>
        /// Вставляет пустой элемент в конец выбранного в контроле TreeViewAdv
        /// </summary>
        public void AddChild()
        {
            // Works only with exactly one selected node; the parent is expanded so the new child
            // is visible once selected.
            if (_tree.SelectedNodes.Count != 1)
                return;

            //раскрываем родителя
            _tree.BeginUpdate();

            _tree.SelectedNode.Expand();
            // CreateNewNode places the Id after the selected subtree's deepest last descendant,
            // matching where Add puts the node as the last child.
            MyNode node = CreateNewNode();
            ShiftId(node.Id);
            (_tree.SelectedNode.Tag as MyNode).Nodes.Add(node);

            SelectNode(node.Id);
            _tree.EndUpdate();
            BeginEdit(); 
        }

        /// <summary>
        /// Removes a node with its subtree and closes the gap in Ids. Example: deleted Id 4 with
        /// last descendant 6 gives start 7 and delta -3, so Id 7 becomes 4; a leaf with Id 4 gives
        /// start 5 and delta -1. Ids inside the removed subtree are below start and are left as
        /// they are.
        /// </summary>
        private void DeleteNode(TreeNodeAdv deletedNode)
        {
            int start = 0;

            MyNode deleted = deletedNode.Tag as MyNode;
            int deletedId = deleted.Id;
            if (deleted.Nodes.Count > 0) //выделенный элемент имеет сыновей
            {
                start = GetLastChildNode(deleted).Id + 1;
            }
            else
            {
                start = deletedId + 1;
            }
            int delta = deletedId - start;

            // The parent and the node's index are read from the view before removal, which decides
            // between model and parent collection.
            TreeNodeAdv parent = deletedNode.Parent;
            ShiftId(start, delta);

            if (parent.Index == -1)
            {
                _model.Nodes.RemoveAt(deletedNode.Index);
            }
            else
            {
                (parent.Tag as Node).Nodes.RemoveAt(deletedNode.Index);
            }
        }

        /// <summary>
        /// Удаляет выделенный элемент структуры и сдвигает идентификаторы всех последующих элементов
        /// (а также их дочерних элементов)
        /// </summary>
        public void DeleteNode()
        {
            // Does nothing without a selection and asks for confirmation first; the selected nodes
            // are copied into a list because removing them changes SelectedNodes while it would be
            // enumerated.
            if (this._tree.SelectedNodes.Count > 0)
            {
                List<TreeNodeAdv> nodes = new List<TreeNodeAdv>();
                if (MessageBox.Show(LocRMSingleton.Instance.GetString("ReallyDelete"), LocRMSingleton.Instance.GetString("DeleteItem"), MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    foreach (TreeNodeAdv item in this._tree.SelectedNodes)
                    {
                        nodes.Add(item); 
                    }
                    _tree.BeginUpdate();
                    foreach (TreeNodeAdv item in nodes)
                    {
                        DeleteNode(item); 
                    }
                    // Selects whatever now holds the Id of the first removed node, normally the
                    // node that followed it; if no node has that Id, the node one Id lower is
                    // selected instead.
                    SelectNode((nodes[0].Tag as MyNode).Id);
                    if (this._tree.SelectedNodes.Count == 0)
                        SelectNode((nodes[0].Tag as MyNode).Id - 1);
                    _tree.EndUpdate();
                    SetChanged();
                }
            }
        }

        /// <summary>
        /// Сдвигает все последующие идентификаторы новым значением
        /// </summary>
        /// <param name="id">Старый текущий идентификатор</param>
        /// <param name="delta">Разница между новым и старым идентификаторами</param>
        private void ShiftId(int id, int delta)
        {
            // Adds delta to every Id at or above id; a negative delta closes a gap, a positive one
            // opens it.
            foreach (TreeNodeAdv item in this._tree.AllNodes)
            {
                if ((item.Tag as MyNode).Id >= id)
                {
                    (item.Tag as MyNode).Id += delta; 
                }
            }
        }

        /// <summary>
        /// Сдвигает все последующие идентификаторы заголовков структуры на одну позицию
        /// </summary>
        /// <param name="id">Старый текущий идентификатор</param>
        private void ShiftId(int id)
        {
            // Opens a one-Id gap at id for an insertion.
            ShiftId(id, 1);
        }

        /// <summary>
        /// Выставляет флаг изменения структуры, распознанной другим способом, и начинает редактирование выбранного элемента
        /// </summary>
        public void BeginEdit()
        {
            // Marks the structure changed, then starts in-place editing through the first node
            // control, which is cast to NodeTextBox.
            this.SetChanged();
            (_tree.NodeControls[0] as NodeTextBox).BeginEdit();
        }

        /// <summary>
        /// Выделяет заданный элемент структуры
        /// </summary>
        /// <param name="id">Идентификатор выделяемого элемента структуры</param>
        private void SelectNode(int id)
        {
            // Clears the old selection, selects every node carrying the Id and scrolls it into
            // view.
            UnselectNodes();
            foreach (TreeNodeAdv item in this._tree.AllNodes)
            {
                if ((item.Tag as MyNode).Id == id)
                {
                    SelectNode(item, true); 
                }
            }
            ScrollToNode(id);
        }

        /// <summary>
        /// Stored by SetModifiers and read only when a single node is shifted: Shift extends the
        /// move toward earlier siblings, Ctrl toward later ones, both together in both directions.
        /// </summary>
        private bool _shift, _control;
        /// <summary>
        /// Хранит состояния клавиш Shift и Ctrl
        /// </summary>
        /// <param name="shift">Состояние Shlft</param>
        /// <param name="control">Состояние Ctrl</param>
        public void SetModifiers(bool shift, bool control)
        {
            // The caller must refresh these before ShiftRight or ShiftLeft, since stale values
            // widen the moved range.
            _shift = shift;
            _control = control;   
        }
        

        /// <summary>
        /// Смещает выделенные элементы правее
        /// </summary>
        public void ShiftRight()
        {
            // Returns early when nothing is selected, or when a single selected top-level node has
            // no previous sibling to become its parent. Each gathered node is then made a child of
            // the nearest earlier sibling that is not itself being moved.
            try
            {
                if (this._tree.SelectedNode == null || this._tree.SelectedNodes.Count == 1 && _tree.SelectedNode.Parent.Index == -1 && _tree.SelectedNode.PreviousNode == null)
                    return;

                _tree.BeginUpdate();
                List<Node> selectedNodes = new List<Node>();
                List<TreeNodeAdv> selectedNodesList = new List<TreeNodeAdv>();

                // Nodes and their view handles are captured before UnselectNodes empties
                // SelectedNodes.
                StoreSelectedBeforeShiftRight(selectedNodes, selectedNodesList);
                UnselectNodes();
                foreach (Node item in selectedNodes)
                {
                    // The return value is not used; the call works by reassigning item's Parent.
                    InsertIntoPrevUnselected(selectedNodes, item, item.PreviousNode); 
                }
                // Reselection with isShiftRight expands each new parent so the indented nodes stay
                // visible.
                foreach (TreeNodeAdv item in selectedNodesList)
                {
                    SelectNode(item, true);
                }
                _tree.EndUpdate();
                SetChanged();
            }
            catch (Exception ex)
            {
                // Any exception during the move is shown in a message box and the method returns
                // without calling EndUpdate.
                MessageBox.Show(ex.Message); 
            }
        }

        /// <summary>
        /// For a single selection the range runs between sibling groups bounded by siblings that
        /// have children. Example: siblings A, B (has children), C, D (selected), E, F (has
        /// children) give lastIndex 1 and nextIndex 5; Shift+Ctrl moves C, D, E, Shift moves C, D,
        /// Ctrl moves D, E, neither moves D.
        /// </summary>
        private void StoreSelectedBeforeShiftRight(List<Node> selectedNodes, List<TreeNodeAdv> selectedNodesList)
        {
            if (_tree.SelectedNodes.Count == 1)
            {
                List<Node> collection = new List<Node>();
                if (_tree.SelectedNode.Parent.Index == -1)
                {
                    foreach (Node node in this._model.Nodes)
                        collection.Add(node);
                }
                else
                {
                    foreach (Node node in (_tree.SelectedNode.Parent.Tag as Node).Nodes)
                        collection.Add(node);
                }

                int selectedIndex = collection.IndexOf(this._tree.SelectedNode.Tag as Node);

                int lastIndex;
                // The loop below never examines index 0 and checks the selected sibling itself
                // first; forcing 0 here makes the range begin at index 1 even if the sibling at
                // index 1 has children, and index 0 is never moved since it has no earlier sibling
                // to adopt it.
                if (selectedIndex == 1)
                {
                    lastIndex = selectedIndex - 1;
                }
                else
                {
                    lastIndex = selectedIndex;
                    while (lastIndex > 0)
                    {
                        if (collection[lastIndex].Nodes.Count > 0)
                            break;
                        lastIndex--;
                    }
                }

                // Stops at the first later sibling with children, or at the end of the list.
                int nextIndex = selectedIndex + 1;
                while (nextIndex < collection.Count)
                {
                    if (collection[nextIndex].Nodes.Count > 0)
                        break;
                    nextIndex++;
                }

                if (_shift && this._control)
                {
                    for (int j = lastIndex + 1; j < nextIndex; j++)
                    {
                        selectedNodes.Add(collection[j]);
                    }
                }
                else if (_shift)
                {
                    for (int j = lastIndex + 1; j <= selectedIndex; j++)
                    {
                        selectedNodes.Add(collection[j]);
                    }
                }
                else if (_control)
                {
                    for (int j = selectedIndex; j < nextIndex; j++)
                    {
                        selectedNodes.Add(collection[j]);
                    }
                }
                else
                {
                    selectedNodes.Add(collection[selectedIndex]);
                }
                // Only the clicked handle is kept for reselection, so after the move only that
                // node is selected again.
                selectedNodesList.Add(this._tree.SelectedNode);
            }
            else
            {
                // With several nodes selected, the modifiers are ignored and exactly the selected
                // nodes are moved.
                foreach (TreeNodeAdv item in this._tree.SelectedNodes)
                {
                    selectedNodes.Add(item.Tag as Node);
                    selectedNodesList.Add(item);
                }
            }
            // Sorted with NodesComparer before ShiftRight walks them.
            selectedNodes.Sort(new NodesComparer());
        }

        /// <summary>
        /// Смещает выделенные элементы левее
        /// </summary>
        public void ShiftLeft()
        {
            // Returns when nothing is selected or the primary selected node is already at top
            // level, since there is no level to move up to.
            try
            {
                if (this._tree.SelectedNodes.Count == 0 || _tree.SelectedNode.Parent.Index == -1)
                    return;
                
                _tree.BeginUpdate();
                TreeNodeAdv parentNode;
                List<TreeNodeAdv> selectedNodesList;
                List<Node> selectedNodes;
                // Selected children of parentNode are lifted to become siblings right after
                // parentNode; each unselected sibling that follows a lifted node becomes that
                // node's child.
                StoreSelectedBeforeShiftLeft(out parentNode, out selectedNodesList, out selectedNodes);
                UnselectNodes();
                int index;
                // Position of parentNode among its own siblings; lifted nodes are inserted one
                // after another following it.
                if (parentNode.Parent.Index == -1)
                    index = _model.Nodes.IndexOf(parentNode.Tag as Node);
                else
                    index = (parentNode.Parent.Tag as Node).Nodes.IndexOf(parentNode.Tag as Node);

                // Children are copied first because reparenting and inserting change
                // parentNode.Children during the loops.
                List<Node> allNodes = new List<Node>();
                foreach (TreeNodeAdv item in parentNode.Children)
                {
                    allNodes.Add(item.Tag as Node);
                }
                
                // Example: parent P at index k with children a, b, c, d and b selected: a stays
                // under P, b is inserted at k+1 beside P, and the trailing loop makes c and d
                // children of b, giving P(a), b(c, d).
                int start = 0;
                foreach (Node item in selectedNodes)
                {
                    int nodeIndex = allNodes.IndexOf(item);
                    for (int j = start; j < nodeIndex; j++)
                    {
                        if (parentNode.Parent.Index == -1)
                            allNodes[j].Parent = _model.Nodes[index];
                        else
                            allNodes[j].Parent = (parentNode.Parent.Tag as Node).Nodes[index];
                    }
                    // The next run of unselected siblings starts after this node, and index now
                    // points where the next lifted node follows it.
                    start = nodeIndex + 1;
                    index++;
                    if (parentNode.Parent.Index == -1)
                        _model.Nodes.Insert(index, allNodes[nodeIndex]);
                    else
                        (parentNode.Parent.Tag as Node).Nodes.Insert(index, allNodes[nodeIndex]);
                }
                // Siblings after the last lifted node go under the node at index, which is that
                // last lifted node.
                for (int j = start; j < allNodes.Count; j++)
                {
                    if (parentNode.Parent.Index == -1)
                        allNodes[j].Parent = _model.Nodes[index];
                    else
                        allNodes[j].Parent = (parentNode.Parent.Tag as Node).Nodes[index];
                }

                // Expands the parent of the first moved handle so the reselected nodes can be
                // seen.
                if (selectedNodesList[0].Parent != null) 
                    selectedNodesList[0].Parent.Expand();
                
                // isShiftRight false: parents are not expanded per node here, only the expanded
                // state of each handle is restored.
                foreach (TreeNodeAdv item in selectedNodesList)
                {
                    SelectNode(item, false);
                }
                _tree.EndUpdate();
                SetChanged();
            }
            catch (Exception ex)
            {
                // Errors are reported with the full exception text; EndUpdate is then skipped.
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Levels of all selected nodes are fed to MM; when they differ, the parent of the first
        /// selected node at level MM.Max is used, and in a multi-selection only selected nodes at
        /// that level under that parent move.
        /// </summary>
        private void StoreSelectedBeforeShiftLeft(out TreeNodeAdv parentNode, out List<TreeNodeAdv> selectedNodesList, out List<Node> selectedNodes)
        {
            MinMax MM = new MinMax();
            foreach (TreeNodeAdv item in _tree.SelectedNodes)
            {
                MM.Check(item.Level);
            }

            parentNode = _tree.SelectedNode.Parent;
            if (!MM.AreEqual()) 
            {
                foreach (TreeNodeAdv item in _tree.SelectedNodes)
                {
                    if (item.Level == MM.Max)
                    {
                        parentNode = item.Parent;
                        break;
                    }
                }
            }
            selectedNodesList = new List<TreeNodeAdv>();
            selectedNodes = new List<Node>();
            
            // Single selection: Shift+Ctrl takes all children of the parent, Shift those from the
            // first up to the selected one, Ctrl those from the selected one to the last, neither
            // just the selected one.
            if (_tree.SelectedNodes.Count == 1)
            {
                selectedNodesList.Add(_tree.SelectedNode);

                // Position of the selected node among parentNode's children, bounding the Shift
                // and Ctrl ranges.
                int selectedNodeIndex = (parentNode.Tag as Node).Nodes.IndexOf(_tree.SelectedNode.Tag as Node);

                if (_shift && _control)
                {
                    foreach (Node node in (parentNode.Tag as Node).Nodes)
                    {
                        selectedNodes.Add(node);
                    }
                }
                else if (_shift)
                {
                    for (int j = 0; j <= selectedNodeIndex; j++)
                    {
                        selectedNodes.Add((parentNode.Tag as Node).Nodes[j]);
                    }
                }
                else if (_control)
                {
                    for (int j = selectedNodeIndex; j < (parentNode.Tag as Node).Nodes.Count; j++)
                    {
                        selectedNodes.Add((parentNode.Tag as Node).Nodes[j]);
                    }
                }
                else
                {
                    selectedNodes.Add(_tree.SelectedNode.Tag as Node);
                }
            }
            else
            {
                // Only the handles kept here are reselected after the move.
                foreach (TreeNodeAdv item in this._tree.SelectedNodes)
                {
                    if (item.Level == MM.Max && item.Parent == parentNode)
                    {
                        selectedNodes.Add(item.Tag as Node);
                        selectedNodesList.Add(item);
                    }
                }
            }
            selectedNodes.Sort(new NodesComparer());
        }

        /// <summary>
        /// Снимает выделения со всех заголовков структуры
        /// </summary>
        private void UnselectNodes()
        {
            // Clearing IsSelected removes the node from SelectedNodes, so the loop keeps clearing
            // the primary selection until the collection is empty.
            while (_tree.SelectedNodes.Count > 0)
            {
                _tree.SelectedNode.IsSelected = false;
            }
        }

        /// <summary>
        /// Выделяет указанный элемент структуры
        /// </summary>
        /// <param name="selected">Указанный элемент структуры</param>
        /// <param name="isShiftRight">Истина - сдвиг выделений вправо</param>
        private void SelectNode(TreeNodeAdv selected, bool isShiftRight)
        {
            // Matched by Id rather than by handle, so whichever TreeNodeAdv currently shows that
            // Id gets selected. Its expanded state is copied from the old handle, and a handle
            // with no children is always expanded.
            foreach (TreeNodeAdv node in this._tree.AllNodes)
            {
                if ((node.Tag as MyNode).Id == (selected.Tag as MyNode).Id)
                {
                    if (isShiftRight && node.Parent != null)
                    {
                        node.Parent.Expand();
                    }
                    node.IsSelected = true;
                    if (selected.IsExpanded)
                        node.Expand();
                    else
                        node.Collapse();
                    if (selected.Children.Count == 0)
                        node.Expand();
                }
            }
        }

        /// <summary>
        /// Предпринимает попытку сделать назначенный элемент структуры предыдущим для указанного элемента структуры
        /// с учетом, что его предполагаемого предшественника могли удалить
        /// </summary>
        /// <param name="selectedNodes">Список выделенных элементов структуры</param>
        /// <param name="n">Указанный элемент структуры</param>
        /// <param name="nPrev">Предшествующий элемент структуры</param>
        /// <returns>Элемент структуры, уже помещенный в дерево</returns>
        private Node InsertIntoPrevUnselected(List<Node> selectedNodes, Node n, Node nPrev)
        {
            // Returned as is when there is no earlier sibling, in which case n stays where it is.
            Node toReturn = new Node(null);

            try
            {
                if (nPrev != null)
                {
                    if (selectedNodes.IndexOf(nPrev) >= 0)
                    {
                        // A previous sibling that is also being moved cannot adopt n, so the
                        // search steps one sibling further back. Example: siblings A, B, C with B
                        // and C moved: C skips B and goes under A, and B goes under A as well.
                        toReturn = InsertIntoPrevUnselected(selectedNodes, n, nPrev.PreviousNode);
                    }
                    else
                    {
                        n.Parent = nPrev;
                        toReturn = nPrev;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors during reparenting are shown and the placeholder is returned.
                MessageBox.Show(ex.ToString());
            }

            return toReturn;
        }

        /// <summary>
        /// Назначает элементу структуры страницу, на которую он будет указывать,
        /// вызывает событие смены страницы
        /// </summary>
        /// <param name="destination">Номер страницы назначения</param>
        public void SetDestination(IDestination destination)
        {
            (this._tree.SelectedNode.Tag as MyNode).Destination = destination;
            // Both events fire, since the selected node now points to a different page.
            SetChanged();
            _pageNumberChanged();
        }

        /// <summary>
        /// Определяет, есть ли среди назначений страниц страница в формате *djvuname#page
        /// </summary>
        /// <returns></returns>
        internal bool HasNamedDestinations()
        {
            // Stops at the first DjvuNamedPage found; an empty tree gives false.
            foreach (TreeNodeAdv node in _tree.AllNodes)
            {
                if ((node.Tag as MyNode).Destination is DjvuNamedPage)
                    return true;

            }
            return false;
        }

        /// <summary>
        /// Заменяет все имена страниц на номера страниц в структуре в случае их совпадения с именем один к одному
        /// </summary>
        /// <param name="djvuPageNames">Соответствия имен и номеров страниц</param>
        internal void ReplaceAllNamedDestinationsWithPageNumbers(List<DjvuPageName> djvuPageNames)
        {
            // Each named destination is looked up by matching the entry's Name to its ExternalFile
            // and replaced with a Page built from the entry's Number.
            DjvuPageName pageName; 
            foreach (TreeNodeAdv node in _tree.AllNodes)
            {
                if ((node.Tag as MyNode).Destination is DjvuNamedPage)
                {
                    pageName = djvuPageNames.Find(n => n.Name == ((node.Tag as MyNode).Destination as DjvuNamedPage).ExternalFile);
                    if (pageName == null)
                    {
                        MessageBox.Show(LocRMSingleton.Instance.GetString("NotFoundNamedPageInDjvuFile") + " " + ((node.Tag as MyNode).Destination as DjvuNamedPage).ExternalFile);
                        // break ends the whole loop at the first name without a match:
                        // destinations already converted stay converted, later ones stay named,
                        // and both events still fire below.
                        break; 
                    }
                    (node.Tag as MyNode).Destination = Page.TryCreateByCandidate(pageName.Number.ToString());

                }
            }

            SetChanged();
            _pageNumberChanged();
        }
    }
}
