/*
 * Trie node: a map from character to child node, plus a Data value and an IsLeaf flag that ends a
 * key.
 */
using System.Collections.Generic;

namespace Studio.Windows.WordBox
{
    //多叉树结点，Value为其下的子节点
    public class KeyTreeNode<T> : Dictionary<char, KeyTreeNode<T>>
    {
        private T _Data;
        private bool _IsLeaf;

        public KeyTreeNode()
        {
            _IsLeaf = false;
        }

        public T Data { get { return _Data; } set { _Data = value; } }

        public bool IsLeaf { get { return _IsLeaf; } set { _IsLeaf = value; } }

        //取传入字母键值的KeyTreeNode<T>
        public KeyTreeNode<T> this[char Key]
        {
            get
            {
                // Returning null instead of throwing for a missing character lets KeyTree test
                // where a path ends.
                if (this.ContainsKey(Key)) return base[Key];
                else return null;
            }
            set
            {
                // Removing first makes assignment replace an existing child, since Add alone
                // throws on a duplicate key.
                this.Remove(Key);
                base.Add(Key, value);
            }
        }
    }
}
