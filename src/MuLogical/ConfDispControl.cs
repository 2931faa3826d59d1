/*
 * Holds display settings for one control: a value of MidDefs.EnContType, an effect drawing style
 * that defaults to lines, and an RGBA draw colour. Instances are saved under the name
 * "DispControl".
 */
namespace MuLogical
{
    public class ConfDispControl : ConfBase
    {
        //***********************************************************************
        //クラス定数
        public static readonly string DF_CONF_NAME = "DispControl";

        public enum EnEffectDrawType : int
        {
            EnEffectDrawType_Fill = 0,
            EnEffectDrawType_Line = 1
        }
        //***********************************************************************
        //公開メンバ変数

        public MuLogicalMid.MidDefs.EnContType _enContType;
        public  EnEffectDrawType _enEffectDrawType = EnEffectDrawType.EnEffectDrawType_Line;

        public int _iDrawR;
        public int _iDrawG;
        public int _iDrawA = 255;
        public int _iDrawB = 100;

        public ConfDispControl()
        {
            // Field initializers run before this call, so the random colour from
            // getDrawRandomColor can replace the default of 100 for B, while alpha stays 255.
            ComUtil.getDrawRandomColor(true, ref _iDrawR, ref _iDrawG, ref _iDrawB);
        }
    }
}
