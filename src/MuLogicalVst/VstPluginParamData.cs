/*
 * Holds one plugin parameter as reported by the host, with a back-reference to its owning plugin.
 * Its value is updated when the host reports a change.
 */
using MuLogical;
using System.Windows;
using System.Windows.Controls;

namespace MuLogicalVst
{
    /// <summary>
    /// Vstプラグインパラメータ情報
    /// </summary>
    public class VstPluginParamData
    {
        /// <summary>
        /// Set only by the constructor, from the plugin that owns this parameter.
        /// </summary>
        public VstPluginData _oVstPluginData;

        /// <summary>
        /// The parameter's position in its plugin's _oPramList, used to match value updates.
        /// </summary>
        public int _iIndex;
        /// <summary>名前</summary>
        public string _sPramName = "";
        /// <summary>値情報</summary>
        public string _sPramLabel = "";
        /// <summary>値情報</summary>
        public string _sPramDisplay = "";
        /// <summary>値</summary>
        public float _fPramValue = 0.0f;

        /// <summary>
        /// When this is false, VstPluginMgr.pluginRead leaves all fields below at their defaults of
        /// false and 0.
        /// </summary>
        public bool _isSetProperties;
        public bool _isSwitch;
        public bool _isUsesIntegerMinMax;
        public bool _isUsesFloatStep;
        public bool _isUsesIntStep;

        public float _fStepFloat;
        public int _iMinInteger;
        public int _iMaxInteger;
        public int _iStepInteger;

        public VstPluginParamData(VstPluginData oVstPluginData)
        {
            this._oVstPluginData = oVstPluginData;
        }
    }
}
