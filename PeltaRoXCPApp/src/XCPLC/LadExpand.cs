/*
 * Defines the data types of the block outline. Each row tag records whether the row opens,
 * continues or closes a block, and points at the ExpandNode of its innermost block. The node
 * carries the block's row range, nesting level, tree links, expand flag and a per-kind
 * configuration. A tag's expand state and visibility are read from its node, so every row of a
 * block sees one shared flag. The static configuration table is indexed by the numeric value of
 * ExpandTypeEnum.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using PeltaRo.XCPApp.Common;
using PeltaRo.XCPApp.WinForms;

namespace PeltaRo.XCPApp.XCPLC
{
    public partial class LadExpand
    {
        /// <summary>
        /// Role of a row in a block: the opening row, a row inside, or the closing row.
        /// </summary>
        public enum TagTypeEnum
        {
            Head, Body, Tail, None
        }

        //type EXPAND
        public enum ExpandTypeEnum
        {
            /// <summary>
            /// The numeric order must match the entries of ExpandNodeConfigArr, which is indexed by
            /// these values.
            /// </summary>
            Root, UserDefine, For_Next, STL, Interrupt, Func, SBlock
        }

        /// <summary>
        /// Per-kind display and edit settings: a fill brush, a lock flag and an inclusive column
        /// range the block covers.
        /// </summary>
        public class ExpandNodeConfig
        {
            public Brush NodeBrush;
            private bool _IsLock;

            private Point _colRange;

            //colRange.x 从哪一列开始起作用
            //colRange.y 到哪一列结束

            public int MinColIndex { get { return this._colRange.X; } }

            public int MaxColIndex { get { return this._colRange.Y; } }

            /// <summary>
            /// True only for locked kinds when the column lies inside the range. GetBaseLock
            /// returns the flag regardless of column.
            /// </summary>
            public bool IsLock(int ColIndex) { return _IsLock && (ColIndex >= _colRange.X && ColIndex <= _colRange.Y); }

            /// <summary>
            /// The range is inclusive; for example, (10, 11) gives 2 columns.
            /// </summary>
            public int ColCount { get { return this._colRange.Y - this._colRange.X + 1; } }

            /// <summary>
            /// Reads and writes the color of NodeBrush as a SolidBrush.
            /// </summary>
            public Color BackColor
            {
                get { return (NodeBrush as SolidBrush).Color; }
                set { (NodeBrush as SolidBrush).Color = value; }
            }

            public bool GetBaseLock() { return _IsLock; }

            public void SetLock(bool val) { _IsLock = val; }

            public bool IsInColRange(int ColIndex)
            {
                return ColIndex >= this._colRange.X && ColIndex <= this._colRange.Y;
            }

            public ExpandNodeConfig(Color mBackColor, bool mIsLock, Point mColRange)
            {
                NodeBrush = new SolidBrush(mBackColor);
                this._IsLock = mIsLock;
                this._colRange = mColRange;
            }

            public ExpandNodeConfig(Brush mBrush, bool mIsLock, Point mColRange)
            {
                NodeBrush = mBrush;
                this._IsLock = mIsLock;
                this._colRange = mColRange;
            }
        }

        /// <summary>
        /// One block. It appears both in the flat block list and as a node in a parent/child tree,
        /// with links to its previous and next siblings in the outline.
        /// </summary>
        public class ExpandNode
        {
            public int RowBegin;
            /// <summary>
            /// Row of the closing tail. While a scan is in progress, 0 means the block is still
            /// open.
            /// </summary>
            public int RowEnd;
            public ExpandTypeEnum ExpandType;
            public bool IsExpand;
            /// <summary>
            /// Nesting depth: 0 for the root or the default node, 1 for top-level blocks.
            /// </summary>
            public int Layer;
            public int Index;
            public ExpandNode Parent;
            public List<ExpandNode> Childs;
            public ExpandNode PreExpandNode;
            public ExpandNode NextExpandNode;
            public ExpandNodeConfig Config;

            public ExpandNode()
            {
                this.Childs = new List<ExpandNode>();
            }

            /// <summary>
            /// Resets the flag to expanded when a row tag drops this node during a rebuild.
            /// </summary>
            public void UnUse()
            {
                this.IsExpand = true;
            }

            /// <summary>
            /// Builds a placeholder with an empty range (RowBegin equal to RowEnd) that is always
            /// expanded and uses the root configuration.
            /// </summary>
            public static ExpandNode InitDefaultExpandNode()
            {
                return new ExpandNode()
                {
                    RowBegin = -1,
                    RowEnd = -1,
                    Layer = 0,
                    Index = -1,
                    IsExpand = true,
                    Config = ExpandNodeConfigArr[0]
                };
            }
        }

        /// <summary>
        /// Per-row record. It is a value type, so changes to RowIndex or TagType must be written
        /// back to the list. The expand flag, however, lives on the shared HeadNode.
        /// </summary>
        public struct TagStruct
        {
            public int RowIndex;
            public TagTypeEnum TagType;
            public ExpandNode HeadNode;

            /// <summary>
            /// False when there is no block or the block has no tail after its head, for example a
            /// block still open with RowEnd 0.
            /// </summary>
            public bool IsHeadNodeValid
            {
                get
                {
                    if (this.HeadNode == null || this.HeadNode.RowBegin >= this.HeadNode.RowEnd)
                    {
                        return false;
                    }
                    return true;
                }
            }

            /// <summary>
            /// A row without a block counts as expanded.
            /// </summary>
            public bool IsExpand
            {
                get
                {
                    if (this.HeadNode == null)
                        return true;
                    return this.HeadNode.IsExpand;
                }

                // Writes through to the shared node, so the change applies to every row of the
                // block, even when made on a copy of the tag.
                set
                {
                    if (this.HeadNode != null)
                    {
                        this.HeadNode.IsExpand = value;
                    }
                }
            }

            /// <summary>
            /// A row with no block, or the head row of its own block, is always visible. Any other
            /// row is visible only when its block is expanded and the block's parent is expanded.
            /// </summary>
            public bool Visible
            {
                get
                {
                    if (HeadNode == null)
                    {
                        return true;
                    }
                    if (this.RowIndex == this.HeadNode.RowBegin)
                    {
                        return true;
                    }
                    else
                    {
                        if (!this.IsExpand)
                        {
                            return false;
                        }
                        else if (this.HeadNode.Parent.IsExpand)
                        {
                            if (this.HeadNode.IsExpand || this.TagType == LadExpand.TagTypeEnum.Head)
                            {
                                return true;
                            }
                        }
                    }
                    return false;
                }
            }

            public void Init(int mRowIndex)
            {
                this.HeadNode = null;
                this.RowIndex = mRowIndex;
                this.TagType = TagTypeEnum.Body;
            }

            //现在指结构  不规则  同种类型的section不能嵌套
            public bool IsInRange(int mColIndex, ExpandTypeEnum type)
            {
                // True when the row has a closed block of the given kind and the column lies
                // inside that kind's range.
                return this.IsHeadNodeValid && this.HeadNode.ExpandType == type &&
                    this.HeadNode.Config.IsInColRange(mColIndex);
            }
        }

        /// <summary>
        /// Entries follow ExpandTypeEnum order: Root, UserDefine, For_Next, STL, Interrupt, Func,
        /// SBlock. Only the sequence block entry is locked, and it covers columns 10–11 instead of
        /// 0–11.
        /// </summary>
        public static ExpandNodeConfig[] ExpandNodeConfigArr = new ExpandNodeConfig[] 
        {
            new ExpandNodeConfig(AppConfig.AppColor.Root, false, new Point(0, 11)),//RootNode
            new ExpandNodeConfig(AppConfig.AppColor.UserDefine, false, new Point(0, 11)),//GROUP
            new ExpandNodeConfig(AppConfig.AppColor.For_Next, false, new Point(0, 11)),//FOR,NEXT
            new ExpandNodeConfig(AppConfig.AppColor.STL, false, new Point(0, 11)),// STL,STLE
            new ExpandNodeConfig(AppConfig.AppColor.Interrupt, false, new Point(0, 11)),//I000~I111
            new ExpandNodeConfig(AppConfig.AppColor.Func, false, new Point(0, 11)),//P0~P255
            new ExpandNodeConfig(AppConfig.AppColor.SBlock, true, new Point(10, 11))//SBLOCK,SBLOCKE
        };

        /// <summary>
        /// Pen and font shared by every instance for drawing outline marks and row header text.
        /// </summary>
        private static Pen P = new Pen(Color.Black);
        private static Font myFont = new Font("Arial", 8f, FontStyle.Regular);
    }
}
