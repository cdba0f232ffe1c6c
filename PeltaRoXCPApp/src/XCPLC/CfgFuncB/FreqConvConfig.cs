/*
 * Holds one frequency-converter setup: a station number and communication port, a single write
 * item, and lists of read and setting items. Init supplies the defaults, Copy moves the contents
 * into another instance, ToString renders every item as one text line, and Check validates the
 * items before the setup is accepted.
 */
namespace PeltaRo.XCPApp.XCPLC.CfgFuncB
{
    [System.Serializable]
    public class FreqConvConfig
    {

        //站号
        public int StationNUM;
        //通讯口
        public int ComNum;
        public FreqConvWrite WriteItem;
        //读取项
        public FreqConvRead ReadItems;
        //设置项
        public FreqConvDef DefItems;

        public FreqConvConfig()
        {
            Init();
        }

        /// <summary>
        /// Defaults are station 1 and port 2; each item group then runs its own Init.
        /// </summary>
        private void Init()
        {
            this.StationNUM = 1;
            this.ComNum = 2;
            this.DefItems.Init();
            this.ReadItems.Init();
            this.WriteItem.Init();
        }

        public void Copy(ref FreqConvConfig Dest)
        {
            Dest.StationNUM = this.StationNUM;
            Dest.ComNum = this.ComNum;
            Dest.WriteItem = this.WriteItem;

            //Rd
            Dest.ReadItems.Items.Clear();
            for (int i = 0; i < this.ReadItems.Items.Count; i++)
            {
                Dest.ReadItems.Items.Add(this.ReadItems.Items[i]);
            }
            Dest.DefItems.Items.Clear();
            for (int i = 0; i < this.DefItems.Items.Count; i++)
            {
                Dest.DefItems.Items.Add(this.DefItems.Items[i]);
            }
        }

        public FreqConvConfig(PLC mPLC, string mOperand)
        {
            Init();
        }

        public override string ToString()
        {
            System.Text.StringBuilder data = new System.Text.StringBuilder();

            // Output order is the write item, then read items, then setting items, each formatted
            // with the same station and port.
            data.AppendLine(this.WriteItem.Item.GetString(this.StationNUM, this.ComNum));
            foreach (FreqConvItem item in this.ReadItems.Items)
            {
                data.AppendLine(item.GetString(this.StationNUM, this.ComNum));
            }
            foreach (FreqConvItem item in this.DefItems.Items)
            {
                data.AppendLine(item.GetString(this.StationNUM, this.ComNum));
            }
            return data.ToString();
        }


        public bool Check(out string ErrInfo)
        {
            // The first failing item ends the check, and ErrInfo keeps that item's message.
            if (!this.WriteItem.Item.Check(out ErrInfo))
            { return false; }
            foreach (FreqConvItem item in this.ReadItems.Items)
            {
                if (!item.Check(out ErrInfo))
                { return false; }
            }
            foreach (FreqConvItem item in this.DefItems.Items)
            {
                if (!item.Check(out ErrInfo))
                { return false; }
            }

            // A setup whose write item has no address and no value, and whose two lists are empty,
            // is rejected as having no data.
            if (this.WriteItem.Item.LocalAddr == ""
                         && this.WriteItem.Item.WriteVal == ""
                         && this.ReadItems.Items.Count == 0
                         && this.DefItems.Items.Count == 0)
            {
                ErrInfo = PeltaRo.XCPApp.Common.MultiLanguage.LangCommon.NoData;
                return false;
            }
            return true;
        }

    }
}
