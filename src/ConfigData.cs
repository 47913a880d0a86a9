/*
 * Holds a player's settings as one serializable object and provides static helpers that check and
 * store it. ConfigData's fields carry their own defaults, so new ConfigData() is already a
 * complete configuration, with bindings taken from DxLib's key and pad constants. ConfigFunctions
 * only reads that object: the duplicate checks return one flag per binding, CheckName measures the
 * name, and Load and Save pass the whole object through BinaryStream. WriteLog stands apart and
 * writes an exception's text to a file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace ConfigDLL
{
    /// <summary>
    /// BinaryFormatter stores these field names and values, so Save needs this attribute, and
    /// renaming or retyping a field changes how files saved earlier are read back.
    /// </summary>
    [Serializable()]
    public class ConfigData
    {
		public string OAPIN = string.Empty;
		public string ACKey = string.Empty;
        public string ACSec = string.Empty;
        public string Player_Name = "名無しのつるぺた";

        /// <summary>
        /// フルスクリーン判定
        /// </summary>
        public bool DoFullScreen = false;

        /// <summary>
        /// キーコンフィグの設定値
        /// </summary>
        #region キーコンフィグ

        /// <summary>
        /// ゲーム終了キー
        /// </summary>
        public int EXIT_KEY = DxLibDLL.DX.KEY_INPUT_ESCAPE;

        /// <summary>
        /// 決定キー
        /// </summary>
        public int DECIDE_KEY = DxLibDLL.DX.KEY_INPUT_Z;

        /// <summary>
        /// キャンセルキー
        /// </summary>
        public int CANCEL_KEY = DxLibDLL.DX.KEY_INPUT_X;

        /// <summary>
        /// 低速移動キー1
        /// </summary>
        public int SLOW_KEY_1 = DxLibDLL.DX.KEY_INPUT_LSHIFT;

        /// <summary>
        /// 低速移動キー2
        /// </summary>
        public int SLOW_KEY_2 = DxLibDLL.DX.KEY_INPUT_RSHIFT;

        /// <summary>
        /// 上移動キー
        /// </summary>
        public int KEY_UP = DxLibDLL.DX.KEY_INPUT_UP;

        /// <summary>
        /// 下移動キー
        /// </summary>
        public int KEY_DOWN = DxLibDLL.DX.KEY_INPUT_DOWN;

        /// <summary>
        /// 左移動キー
        /// </summary>
        public int KEY_LEFT = DxLibDLL.DX.KEY_INPUT_LEFT;

        /// <summary>
        /// 右移動キー
        /// </summary>
        public int KEY_RIGHT = DxLibDLL.DX.KEY_INPUT_RIGHT;

        #endregion

        /// <summary>
        /// パッドコンフィグの設定値
        /// </summary>
        #region パッドコンフィグ

        /// <summary>
        /// 上移動キー
        /// </summary>
        public int PAD_UP = DxLibDLL.DX.PAD_INPUT_UP;
        
        /// <summary>
        /// 下移動キー
        /// </summary>
        public int PAD_DOWN = DxLibDLL.DX.PAD_INPUT_DOWN;

        /// <summary>
        /// 左移動キー
        /// </summary>
        public int PAD_LEFT = DxLibDLL.DX.PAD_INPUT_LEFT;

        /// <summary>
        /// 右移動キー
        /// </summary>
        public int PAD_RIGHT = DxLibDLL.DX.PAD_INPUT_RIGHT;
        
        /// <summary>
        /// 決定キー
        /// </summary>
        public int PAD_DECIDE = DxLibDLL.DX.PAD_INPUT_A;

        /// <summary>
        /// キャンセルキー
        /// </summary>
        public int PAD_CANCEL = DxLibDLL.DX.PAD_INPUT_C;

        /// <summary>
        /// 低速移動キー1
        /// </summary>
        public int PAD_SLOW = DxLibDLL.DX.PAD_INPUT_R;

        #endregion

        /// <summary>
        /// サウンドの設定値
        /// </summary>
        #region サウンド

        /// <summary>
        /// BGMのミュート判定
        /// </summary>
        public bool BGM_MUTE = false;

        /// <summary>
        /// SEのミュート判定
        /// </summary>
        public bool SE_MUTE = false;

        /// <summary>
        /// BGMのボリューム
        /// </summary>
        public int BGM_Volume = 5;

        /// <summary>
        /// SEのボリューム
        /// </summary>
        public int SE_Volume = 5;

        #endregion
    }

    /// <summary>
    /// Stateless helpers that take everything they need as arguments. The check methods dereference
    /// data, so a null ConfigData throws NullReferenceException.
    /// </summary>
    public static class ConfigFunctions
    {
        //設定値にダブりがないかの判定
        //ダブっている項目の位置をtrueにして返す
        public static bool[] CheckDoubleKeys(ConfigData data)
        {
            // The order of these Adds fixes what each index of the result means: 0 is EXIT_KEY, 1
            // DECIDE_KEY, and so on through 8 KEY_RIGHT.
            var data_list = new List<int>();

            data_list.Add(data.EXIT_KEY);
            data_list.Add(data.DECIDE_KEY);
            data_list.Add(data.CANCEL_KEY);
            data_list.Add(data.SLOW_KEY_1);
            data_list.Add(data.SLOW_KEY_2);
            data_list.Add(data.KEY_UP);
            data_list.Add(data.KEY_DOWN);
            data_list.Add(data.KEY_LEFT);
            data_list.Add(data.KEY_RIGHT);

            //比較用変数の初期化
			bool[] WillNg = new bool[data_list.Count];
            for (int i = 0; i < WillNg.Length; i++)
            {
                WillNg[i] = false;
            }

            // Every ordered pair is compared, so both sides of a clash are flagged. If DECIDE_KEY
            // and CANCEL_KEY are both Z, indexes 1 and 2 become true and the others stay false;
            // three equal keys flag all three.
            for (int i = 0; i < data_list.Count; i++)
            {
                for (int j = 0; j < data_list.Count; j++)
                {
                    if (i != j)//同じ項目(i == j)の場合は比較しない
                    {
                        if (data_list[i] == data_list[j])//比較して
                        {
                            WillNg[i] = true;//同じものがあったらtrueに
                        }
                    }

                }
            }

            // An all-false result means every key is distinct; data is never changed.
            return WillNg;
        }

        /// <summary>
        /// パッドキー用
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static bool[] CheckDoublePads(ConfigData data)
        {
            // The pad order differs from the key list and has no exit or second slow entry: 0
            // PAD_DECIDE, 1 PAD_CANCEL, 2 PAD_SLOW, then 3 to 6 up, down, left, right.
            var data_list = new List<int>();

            data_list.Add(data.PAD_DECIDE);
            data_list.Add(data.PAD_CANCEL);
            data_list.Add(data.PAD_SLOW);
            data_list.Add(data.PAD_UP);
            data_list.Add(data.PAD_DOWN);
            data_list.Add(data.PAD_LEFT);
            data_list.Add(data.PAD_RIGHT);

            //比較用変数の初期化
            var WillNg = new bool[data_list.Count];
            for (int i = 0; i < WillNg.Length; i++)
            {
                WillNg[i] = false;
            }

            // Values are compared as whole ints, so two bindings clash only when exactly equal;
            // setting PAD_SLOW to the PAD_CANCEL value flags indexes 1 and 2.
            for (int i = 0; i < data_list.Count; i++)
            {
                for (int j = 0; j < data_list.Count; j++)
                {
                    if (i != j)//同じ項目(i == j)の場合は比較しない
                    {
                        if (data_list[i] == data_list[j])//比較して
                        {
                            WillNg[i] = true;//同じものがあったらtrueに
                        }
                    }

                }
            }

            return WillNg;
        }

        /// <summary>
        /// 設定データの名前判定
        /// </summary>
        /// <param name="data">判定する設定データ</param>
        /// <param name="max">最大文字数</param>
        /// <returns>真なら適正、偽ならそれ以外</returns>
        public static bool CheckName(ConfigData data, int max)
        {
            string name = data.Player_Name;

            // Length is counted in UTF-16 bytes, two per ordinary character, so max is a byte
            // count: with max 20 a 10-character name passes and an 11-character one fails. An
            // empty name gives 0 bytes and fails, and a null name makes GetBytes throw
            // ArgumentNullException.
            if (Encoding.Unicode.GetBytes(name).Length <= max && Encoding.Unicode.GetBytes(name).Length > 0)
            {
                return true;
            }
            else if (Encoding.Unicode.GetBytes(name).Length <= 0)
            {
                // Both remaining branches return false, so the result cannot tell an empty name
                // from a too-long one.
                return false;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 設定データの読み込み
        /// </summary>
        /// <param name="filename">設定ファイル名</param>
        /// <returns>設定データ</returns>
        public static ConfigData Load(string filename)
        {
            // Every failure below is rethrown, so this default instance is only ever replaced,
            // never returned as a fallback.
            ConfigData data = new ConfigData();

            try
            {
                // A missing file becomes a plain Exception with the default message rather than
                // FileNotFoundException.
                if (!File.Exists(filename))
                    throw new Exception();

                // The cast throws InvalidCastException if the file holds some other type the
                // binder allowed.
                data = (ConfigData)BinaryStream.LoadFromBinaryFile(filename);
            }
            catch (Exception e)
            {
                throw e;
            }

            return data;
        }

        //ログ出力機能
        public static void WriteLog(string FileName, Exception e)
        {
            // WriteAllText overwrites, so the file keeps only the latest exception's ToString
            // text: type, message and stack trace.
            File.WriteAllText(FileName, e.ToString());
        }

        /// <summary>
        /// 設定データを保存する
        /// </summary>
        /// <param name="data">保存する設定データ</param>
        /// <param name="filename">保存するファイル名</param>
        public static void Save(ConfigData data, string filename)
        {
            // Writes in the format Load reads back, replacing any existing file.
            BinaryStream.SaveToBinaryFile(data, filename);
        }
    }
}
