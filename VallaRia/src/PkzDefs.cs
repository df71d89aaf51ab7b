/*
 * Describes a point number made of three parts and converts between those parts and one
 * fixed-width string. Each PkzDef comes from a type,len,vtype,label string. Its Type says which of
 * pkz0, pkz1 or pkz2 it holds, while its array index sets the part's place in the string. PkzDefs
 * maps types to indexes, builds the string with MakePkz and splits it with DissolvePkz. It also
 * sets up WPF text boxes that limit each part's length and characters. Text and Link on the defs
 * are shared scratch values that each call overwrites.
 */
using System;
using System.Windows.Controls;

namespace VallaRia
{
    public class PkzDef
    {
        public int Type;
        public int Len;
        public int VType;
        public string Label;
        //pkz分解用
        public string Text;
        public object Link;

        public PkzDef(string prop)
        {
            string[] strs = prop.Split(',');
            // A number that fails to parse stays 0; prop needs at least four comma-separated
            // fields, and the fourth becomes the label.
            Int32.TryParse(strs[0], out Type);
            Int32.TryParse(strs[1], out Len);
            Int32.TryParse(strs[2], out VType);
            Label = strs[3];
        }
    }

    //点番号定義部品分解
    public class PkzDefs
    {
        private PkzDef[] m_pkzDefs;
        /// <summary>
        /// m_orders[type] is the index of the def with that Type, so the Types must be 0, 1 and 2
        /// in some order. For example, Types 2,0,1 give m_orders {1,2,0}.
        /// </summary>
        private int[] m_orders;
        private string m_format;

        //点番号定義パラメータで構成（type,len,vtype,label）
        public PkzDefs(string def0, string def1, string def2)
        {
            //プロパティからPkzDef作成
            m_pkzDefs = new PkzDef[3];
            m_pkzDefs[0] = new PkzDef(def0);
            m_pkzDefs[1] = new PkzDef(def1);
            m_pkzDefs[2] = new PkzDef(def2);

            //順序取得
            m_orders = new int[] { 0, 0, 0 };

            m_format = "";
            for (int i = 0; i < 3; ++i)
            {
                m_orders[m_pkzDefs[i].Type] = i;
                // Each part with Len > 0 adds a space and a right-aligned field of width Len, so
                // lengths 3,1,5 give " {0,3} {1,1} {2,5}"; parts with Len 0 are left out.
                if (m_pkzDefs[i].Len > 0) m_format += " {"+i+","+m_pkzDefs[i].Len+"}";
            }
        }

        //index(type)
        public PkzDef this[int index]
        {
            get { return m_pkzDefs[index]; }
        }

        public PkzDef OfType(int type)
        {
            return m_pkzDefs[m_orders[type]];
        }

        //分解部品から点番号作成
        public string MakePkz(string pkz0, string pkz1, string pkz2)
        {
            // Parts arrive in type order, are placed on the defs through m_orders, then formatted
            // in index order. With lengths 3,1,5 and index-order texts "12", "3", "45678", the
            // result is "  12 3 45678".
            m_pkzDefs[m_orders[0]].Text = pkz0;
            m_pkzDefs[m_orders[1]].Text = pkz1;
            m_pkzDefs[m_orders[2]].Text = pkz2;

            return string.Format(m_format, m_pkzDefs[0].Text, m_pkzDefs[1].Text, m_pkzDefs[2].Text);
        }

        //点番号に分解
        public void DissolvePkz(string pkz,out string pkz0,out string pkz1, out string pkz2)
        {
            // Reads the layout MakePkz writes: skip the leading space, take Len characters, then
            // skip the next separator. For "  12 3 45678" this gives " 12", "3" and "45678", with
            // padding spaces kept; string.Format does not cut a longer value, so these offsets
            // hold only when each part fits its width.
            int start = 1;
            for (int i = 0; i < 3; ++i)
            {
                PkzDef def = m_pkzDefs[i];
                if (def.Len > 0)
                {
                    def.Text = pkz.Substring(start, def.Len);
                    start += def.Len + 1;
                }
                else
                    def.Text = "";
            }

            // Results are handed back in type order.
            pkz0 = m_pkzDefs[m_orders[0]].Text;
            pkz1 = m_pkzDefs[m_orders[1]].Text;
            pkz2 = m_pkzDefs[m_orders[2]].Text;
        }

        public void SetupPkz(StackPanel panel, TextBox txbPkz0, TextBox txbPkz1, TextBox txbPkz2)
        {
            //テキストボックスをタイプ順にスタックパネルに追加
            panel.Children.Clear();
            // Boxes are given in type order but added to the panel in index order, so the panel
            // shows the parts as they appear in the point number; boxes for parts with Len 0 are
            // not added.
            m_pkzDefs[m_orders[0]].Link = txbPkz0;
            m_pkzDefs[m_orders[1]].Link = txbPkz1;
            m_pkzDefs[m_orders[2]].Link = txbPkz2;

            for (int i = 0; i < 3; ++i)
            {
                PkzDef def = m_pkzDefs[i];
                if (def.Len > 0)
                {
                    TextBox txb = def.Link as TextBox;
                    txb.MaxLength = def.Len;
                    txb.ToolTip = def.Label;
                    //数値/英数字入力
                    if (def.VType == 0)
                    {
                        // VType 0 allows digits only, 1 allows letters or digits, and any other
                        // value adds no filter.
                        txb.PreviewTextInput += new System.Windows.Input.TextCompositionEventHandler(PreviewTextInputNumeric);
                    }
                    else if (def.VType == 1)
                    {
                        txb.PreviewTextInput += new System.Windows.Input.TextCompositionEventHandler(PreviewTextInputAlphaNumeric);
                    }
                    panel.Children.Add(txb);
                }
            }
        }

        public void SetupPkz(System.Windows.FrameworkElement elem, int type)
        {
            // type selects the def through m_orders; a part with Len 0 disables elem.
            PkzDef def = m_pkzDefs[m_orders[type]];
            elem.ToolTip = def.Label;
            if (def.Len > 0) elem.IsEnabled = true;
            else elem.IsEnabled = false;
        }

        private void PreviewTextInputNumeric(object sender, System.Windows.Input.TextCompositionEventArgs e)
        {
            string text = e.Text;
            for (int i = 0,lnd = text.Length; i < lnd; ++i)
            {
                // A single character that isn't a digit rejects the whole input text, since
                // Handled keeps it from reaching the box.
                if (!Char.IsDigit(text[i]))
                {
                    e.Handled = true;
                    return;
                }
            }
        }

        private void PreviewTextInputAlphaNumeric(object sender, System.Windows.Input.TextCompositionEventArgs e)
        {
            string text = e.Text;
            for (int i = 0, lnd = text.Length; i < lnd; ++i)
            {
                // Same rule with letters allowed as well.
                if (!Char.IsLetterOrDigit(text[i]))
                {
                    e.Handled = true;
                    return;
                }
            }
        }
    }
}
