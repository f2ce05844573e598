using System.Windows.Forms;

namespace GrymPluginsLantania
{
    /// <summary>
    /// A tree with tri-state check boxes, held in each node's StateImageIndex (CheckBoxState).
    /// </summary>
    public class TriStateTreeView : TreeView
    {
        /// <summary>
        /// Raised for each node whose state a click has changed, after its StateImageIndex is set.
        /// </summary>
        public event TreeViewEventHandler StateChanged;

        protected virtual void OnStateChanged(TreeViewEventArgs e)
        {
            if (StateChanged != null) StateChanged(this, e);
        }

        protected override void OnNodeMouseClick(TreeNodeMouseClickEventArgs e)
        {
            base.OnNodeMouseClick(e);
            if (e.Button != MouseButtons.Left) return;
            if (HitTest(e.X, e.Y).Location != TreeViewHitTestLocations.StateImage) return;

            TreeNode node = e.Node;
            // Checked becomes unchecked; unchecked and mixed become checked.
            int state = node.StateImageIndex == (int)CheckBoxState.Checked ?
                (int)CheckBoxState.Unchecked : (int)CheckBoxState.Checked;
            node.StateImageIndex = state;
            OnStateChanged(new TreeViewEventArgs(node));

            // Щелчок по группе ставит то же состояние всем её узлам.
            SetChildTreeNodesStateRecursively(node, state);
            // The handlers may have unchecked some of them, so the group is derived again.
            SetParentTreeNodeStateRecursively(node.Nodes.Count > 0 ? node : node.Parent);
        }

        void SetChildTreeNodesStateRecursively(TreeNode node, int state)
        {
            foreach (TreeNode child in node.Nodes)
            {
                if (child.StateImageIndex != state)
                {
                    child.StateImageIndex = state;
                    OnStateChanged(new TreeViewEventArgs(child));
                }
                SetChildTreeNodesStateRecursively(child, state);
            }
        }

        /// <summary>
        /// Sets the node's state from its children (all checked, none checked or mixed) and does
        /// the same for each parent above it. A node without children counts as unchecked.
        /// </summary>
        public void SetParentTreeNodeStateRecursively(TreeNode node)
        {
            if (node == null) return;

            bool anyChecked = false;
            bool allChecked = node.Nodes.Count > 0;
            foreach (TreeNode child in node.Nodes)
            {
                if (child.StateImageIndex == (int)CheckBoxState.Checked ||
                    child.StateImageIndex == (int)CheckBoxState.Indeterminate) anyChecked = true;
                if (child.StateImageIndex != (int)CheckBoxState.Checked) allChecked = false;
            }
            node.StateImageIndex = allChecked ? (int)CheckBoxState.Checked :
                anyChecked ? (int)CheckBoxState.Indeterminate : (int)CheckBoxState.Unchecked;

            SetParentTreeNodeStateRecursively(node.Parent);
        }
    }
}
