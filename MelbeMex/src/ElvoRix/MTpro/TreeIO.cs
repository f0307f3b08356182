/*
 * Mirrors a NodeObject hierarchy into WinForms TreeNodes and works on that mirror. Each TreeNode
 * carries its NodeObject in Tag, and lookups use that link to map an object back to its visual
 * node. Relative paths between two objects are built from their TreeNodes' FullPath strings. Path
 * lookup walks the Text values one segment at a time. Reordering swaps a node with its neighbour
 * in both the tree and the NodeObject parent list. Saving serializes a node, or a ComplexNode
 * built from a PositionNode, as XML inside an Mtsx.
 */
using MelbeMex;
using VelraLin;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace ElvoRix.MTpro
{
	public class TreeIO
	{
		/// <summary>
		/// Adds one TreeNode for each child of node, recursing depth-first, so the top NodeObject
		/// itself gets no TreeNode; the Tag set here is what NodeObjectToTreeNode compares against.
		/// </summary>
		public static void NodeToTree( NodeObject node, TreeNode treeNode )
		{
			TreeNode tn;

			foreach ( NodeObject no in node.Nodes )
			{

				tn = treeNode.Nodes.Add( no.Name );
				tn.Tag = no;
				tn.ImageIndex = no.ImageIndex;
				tn.SelectedImageIndex = no.ImageIndex;
				if ( no.Nodes.Count > 0 ) NodeToTree( no, tn );
			}
		}

		public static void WriteToMtsxFile( string filename, NodeObject node, string desc )
		{
			Mtsx mtsx = new Mtsx();
			mtsx.Description = desc;
			// These flags are set on the passed node itself, so they stay changed even when a
			// PositionNode is replaced by a ComplexNode in the file.
			node.IsMtsx = true;
			node.Version = NodeObject.CurrentVersion;

			if ( node is PositionNode )
			{
				ComplexNode cn = new ComplexNode( node.Name );
				cn.MTproMac = node.MTproMac;
				cn.Nodes = node.Nodes;
				cn.W.Value = ( node as PositionNode ).W.Value;
				cn.D.Value = ( node as PositionNode ).D.Value;
				cn.H.Value = ( node as PositionNode ).H.Value;
				cn.CPmodul = node.GetFirstValidCPmodule();
				mtsx.NodeData = cn;
				// Only parameters from index 5 onward are copied to the ComplexNode; the first
				// five are left out.
				for ( int i = 5; i < node.Parameters.Count; i++ )
				{
					cn.Parameters.Add( node.Parameters[i] );
				}
			}
			else
			{
				mtsx.NodeData = node;
			}

			VelraLin.XmlSettings.WriteToXmlFile( filename, mtsx );

		}

		#region NodeObject to treenode

		/// <summary>
		/// Pre-order search: the node is checked before its children, and the first match wins;
		/// null when the subtree has none.
		/// </summary>
		private static TreeNode nodeObjectToTreeNode(TreeNode node, NodeObject nodeObject)
		{
			if ((node.Tag as NodeObject) == nodeObject)
				return node;

			foreach (TreeNode child in node.Nodes)
			{
				TreeNode treeNode = nodeObjectToTreeNode( child, nodeObject );
				if ( treeNode != null ) return treeNode;
			}

			return null;
		}

		public static TreeNode NodeObjectToTreeNode( TreeView tree, NodeObject nodeObject )
		{			
			foreach ( TreeNode root in tree.Nodes )
			{
				TreeNode node = nodeObjectToTreeNode( root, nodeObject );
				if ( node != null ) return node;
			}

			return null;
		}

		#endregion

		/// <summary>
		/// If either object has no TreeNode, the lookup returns null and reading FullPath on it
		/// throws.
		/// </summary>
		public static string GetRelPath( TreeView tree, NodeObject currentNodeObject, NodeObject targetNodeObject )
		{
			TreeNode currNode = NodeObjectToTreeNode( tree, currentNodeObject );
			TreeNode targetNode = NodeObjectToTreeNode( tree, targetNodeObject );
			
			return GetRelPath(currNode, targetNode);
		}
		public static string GetRelPath(TreeNode currentNode, TreeNode targetNode)
		{			
			string currPath = currentNode.FullPath;
			string targetPath = targetNode.FullPath;
			return GetRelPath( currPath, targetPath );
		}
		/// <summary>
		/// One '.' is emitted for each current segment past the shared prefix, then the target's
		/// unshared segments follow. Example: "A.B.C" to "A.D.E" share "A", giving ".." + "D." +
		/// "E" = "..D.E". A one-segment target such as "A" returns ".." from "A.B.C" and ignores
		/// includeTarget. Paths whose first segments differ throw ArgumentException.
		/// </summary>
		public static string GetRelPath(string currentPath, string targetPath, bool includeTarget = true)
		{
			string[] currArr = currentPath.Split( '.' );
			string[] targArr = targetPath.Split( '.' );
			if ( targArr.Length == 1 ) return new string( '.', currArr.Length - 1 );

			int len = ( currArr.Length < targArr.Length ) ? currArr.Length : targArr.Length;
			int lastCommon = -1;
			for ( int i = 0; i < len; i++ )
			{
				if ( currArr[i] != targArr[i] ) break; ;
				lastCommon = i;
			}
			if ( lastCommon == -1 )
				throw new ArgumentException( "Paths do not have a common base" );

			StringBuilder sb = new StringBuilder();
			for ( int i = lastCommon + 1; i < currArr.Length; i++ )
			{
				// Empty segments, as from doubled dots, add no step up.
				if ( currArr[i].Length > 0 ) sb.Append( "." );
			}
			for ( int i = lastCommon + 1; i < targArr.Length - 1; i++ )
			{
				sb.Append( targArr[i] + "." );
			}
			if ( includeTarget ) sb.Append( targArr[targArr.Length - 1] );
			return sb.ToString();
		}

		public static TreeNode GetRootNode(TreeNode currentNode)
		{
			if (currentNode == null)
				return null;

			TreeNode node = currentNode;
			while (node.Parent != null)
				node = node.Parent;

			return node;
		}

		/// <summary>
		/// Follows the '.'-separated path from a root by matching Text. A path starting with '.' or
		/// an unknown root gives null. A segment with no matching child also gives null.
		/// </summary>
		public static TreeNode GetFullPathNode( TreeView tree, string path )
		{
			if ( path.StartsWith( "." ) ) return null;
			string[] s = path.Split( '.' );
			TreeNode node = null;
			for ( int i = 0; i < tree.Nodes.Count; i++ )
			{
				if ( tree.Nodes[i].Text == s[0] )
				{
					node = tree.Nodes[i];
					break;
				}
			}
			if ( node == null ) return null;
			for ( int j = 1; j < s.Length; j++ )
			{
				TreeNode next = null;
				// Siblings are searched in order, so when several share a Text the first one is
				// used.
				for ( int k = 0; k < node.Nodes.Count; k++ )
				{
					if ( node.Nodes[k].Text == s[j] )
					{
						next = node.Nodes[k];
						break;
					}
				}
				if ( next == null ) return null;
				node = next;
			}
			return node;
		}

		/// <summary>
		/// Направление переноса 1: вниз, -1: вверх
		/// </summary>
		public static void MoveTreeNodeSibling( TreeNode currNode, int direction )
		{
			if ( currNode.Parent == null )
				return;

			if ( direction > 0 )
			{
				// Moving down takes the next sibling out and inserts it at this node's index,
				// which pushes this node one place down; the last sibling stays put.
				int index = currNode.Parent.Nodes.IndexOf( currNode );
				if ( index >= currNode.Parent.Nodes.Count - 1 ) return;
				TreeNode temp = currNode.Parent.Nodes[index + 1];
				currNode.Parent.Nodes.Remove( temp );
				// insert it
				currNode.Parent.Nodes.Insert( index, temp );

				// The same swap is repeated at the same indexes in the NodeObject parent's list,
				// which relies on both lists holding the children in the same order.
				NodeObject tempNode = ( currNode.Tag as NodeObject ).Parent.Nodes[index + 1];
				( currNode.Tag as NodeObject ).Parent.Nodes.Remove( tempNode );
				( currNode.Tag as NodeObject ).Parent.Nodes.Insert( index, tempNode );
			}
			if ( direction < 0 )
			{
				int index = currNode.Parent.Nodes.IndexOf( currNode );
				if ( index < 1 ) return;
				TreeNode temp = currNode.Parent.Nodes[index - 1];
				currNode.Parent.Nodes.Remove( temp );
				// insert it
				currNode.Parent.Nodes.Insert( index, temp );

				NodeObject tempNode = ( currNode.Tag as NodeObject ).Parent.Nodes[index - 1];
				( currNode.Tag as NodeObject ).Parent.Nodes.Remove( tempNode );
				( currNode.Tag as NodeObject ).Parent.Nodes.Insert( index, tempNode );
			}
		}
	}
}
