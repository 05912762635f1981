/// <summary>
/// Integer codes for where a banner sits, handed unchanged by ShowBannerAdCs to the Java side; the
/// nine values run 0 to 8 row by row, top row first, each row left to right.
/// </summary>
public class AdUnionBannerPos
{
    public const int POS_LEFT_TOP   =       0; /**<        封闭窗的左上角             */
    public const int POS_MID_TOP    =       1; /**<        封闭窗的中上边             */   
    public const int POS_RIGHT_TOP  =       2; /**<        封闭窗的右上角             */ 
    public const int POS_LEFT_MID   =       3; /**<        封闭窗的左侧中间           */
    public const int POS_MID_MID    =       4; /**<        封闭窗的中央               */
    public const int POS_MID_RIGHT  =       5; /**<        封闭窗的右侧中间           */ 
    public const int POS_LEFT_BOTTOM =      6; /**<        封闭窗的左下角             */
    public const int POS_MID_BOTTOM   =     7; /**<        封闭窗的中下边             */
    public const int POS_RIGHT_BOTTOM =     8; /**<        封闭窗的右下角             */
}
