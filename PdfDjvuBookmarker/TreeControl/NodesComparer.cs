/*
 * Orders tree nodes by their Index within the parent.
 */
using System;
using System.Collections.Generic;
using Aga.Controls.Tree;

namespace PdfDjvuBookmarker.TreeControl
{
    class NodesComparer : IComparer<Node>
    {

        public int Compare(Node x, Node y)
        {
            return x.Index.CompareTo(y.Index);
        }
    }
}
