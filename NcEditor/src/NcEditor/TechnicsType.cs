/*
 * Defines numeric codes for machining technique kinds; each member has a distinct explicit value,
 * and the members are listed out of numeric order.
 */
namespace NcEditor
{
    public enum TechnicsType
    {
        bevel = 20,

        laser_unmachiningmark = 129,//空白刻度
        laser_overarrisjiggle = 128,//上下抖动

        volleycutoffline = 4100,//排版漏刀线
        counterbore = 21,
        cutoffline = 4099,//漏刀线
        hole = 4098,//孔

        linkccdmark = 4097,//连续需要两个刻度
        ccdmark = 4096,//单个刻度

        laser_ringcut = 37,
        laser_cornerchop = 36,
        laser_chop = 35,
        laser_coolspot = 34,
        laser_microconnect = 33,
        laser_leadline = 32,
        laser_crc = 16,
        /// <summary>
        /// Because this member is 0, it is the value an uninitialized TechnicsType field or
        /// default(TechnicsType) holds.
        /// </summary>
        laser_scancut = 0,
    }

}
