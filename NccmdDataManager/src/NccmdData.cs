/*
 * Record types queued by NccmdDataManager: a base class and three subclasses that carry axis
 * positions, a command string or an NC line number. Each one reports its kind through GetType so
 * the manager can branch on it.
 */
using System;
using Bravevia.Phoenix.UI.TrackControlAdapter;

namespace NccmdDataManager
{
    public class NccmdData
    {
        public virtual NCCMD_TYPE GetType()
        {
            return NCCMD_TYPE.BASE;
        }
    }

    public class NccmdPosData : NccmdData
    {
        public double[] AxisPos;
        public MotionType MotionType { get; set; }
        public CommandType CommandType { get; set; }

        public override NCCMD_TYPE GetType()
        {
            return NCCMD_TYPE.POS;
        }
    }

    public class NccmdStringData : NccmdData
    {
        public String CmdStr;
        public override NCCMD_TYPE GetType()
        {
            return NCCMD_TYPE.STRING;
        }

        public override string ToString()
        {
            // Falls back to the default type-name text when no command string is set.
            return CmdStr ?? base.ToString();
        }
    }

    public class NccmdLineNoData : NccmdData
    {
        public Int32 NccmdLineNo;
        public override NCCMD_TYPE GetType()
        {
            return NCCMD_TYPE.LINENO;
        }
    }
}
