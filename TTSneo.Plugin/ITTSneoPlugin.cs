namespace TTSneo.Plugin
{
	/// <summary>
	/// TTSneoプラグイン用SDKクラス
	/// </summary>
	public interface ITTSneoPlugin
	{

		/// <summary>
		/// TTSneoSupportクラスを受け取ります
		/// </summary>
		/// <param name="ttsneo">TTSクラス</param>
		void SetTTSClass(TTSneoSupport ttsneo);
	}
    /// <summary>
    /// TTSneoID
    /// </summary>
    public enum e_gsi
    {
        /// <summary>
        /// Member names are sent to the host as text, so they must not be renamed; appending new
        /// ones does not shift existing names.
        /// </summary>
        手順,変数,分割,引数,
        引数２,エラー,色,オブジェクト,カンマ,配列,
    };
}
