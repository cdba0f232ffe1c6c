/*
 * Turns an instruction line into instruction data: a LadNode parses the text and gives back the
 * stored instruction string, an empty operand list is created, and InstructionConfig then loads
 * the configuration for the instance. Clone rebuilds a new instance from that stored string and
 * copies each operand entry.
 */
using System;
using System.Collections.Generic;
namespace PeltaRo.XCPApp.XCPLC
{
    [Serializable]
    public class InstDataZone : LadNodeExtendData
    {
        public List<LadNodeOpdExpandData> OpdExtendDataArr   ;
        public object Tag;
        /// <summary>
        /// 指令行字符串需要先去掉注释
        /// </summary>
        public InstDataZone(string mInstStr)
        {
            Init(mInstStr);
        }
        public InstDataZone()
        {
            Init("");
        }
        private void Init(string mInstStr)
        {
            LadNode mInstLadNode = new LadNode("");
            //去掉了注释
            mInstLadNode.EditLadNode(mInstStr);
            this.InstStr = mInstLadNode.GetStrInstList();
            this.OpdExtendDataArr = new List<LadNodeOpdExpandData>();            
            ///获取指令相关的配置信息
            InstructionConfig.InitConfigData(this);
        }
        public InstDataZone Clone()
        {
            InstDataZone r = new InstDataZone(this.InstStr);
            // This replaces whatever list the constructor and InstructionConfig set up, so the
            // clone's operand data comes only from copies of this instance's entries.
            r.OpdExtendDataArr= new List<LadNodeOpdExpandData>(); 

            foreach (LadNodeOpdExpandData _OpdExtendDataArr in this.OpdExtendDataArr)
            {
                r.OpdExtendDataArr.Add( _OpdExtendDataArr.Copy() );
            }
            return r;
        }
    }
}
