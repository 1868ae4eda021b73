/*
 * Keeps one static SAVE_DATA record that every static method here reads or changes. DataLoad fills
 * it from PlayerPrefs, using a default for each missing key, and reads the stage limit from a CSV
 * resource. The Set and Add methods then change it in memory only, and DataSave writes it back to
 * PlayerPrefs. DataLoad should run before the stage methods, because until then max_stage is 0 and
 * every stage value is clamped to 0.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;

public class SaveManager : MonoBehaviour {

    /// <summary>
    /// SAVE_DATA is a struct, so FindSaveData hands out a copy; changes made to that copy never
    /// reach this field.
    /// </summary>
    static SAVE_DATA save_data;

    // ----------------------------------------------------------------------------
    // アイテムのステータス
    struct ITEM_DATA
    {
        public string name;             // 名前
        public bool is_use;             // 開放しているかどうか
        public int max_creats;          // 作成できる最大値
    }

    // 作成できるアイテム名
    public enum ITEM_NAME
    {
        max_item,
    };

    // ----------------------------------------------------------------------------





    // ----------------------------------------------------------------------------
    // セーブ用データ構造体
    public struct SAVE_DATA
    {
        // 名前
        public string player_name;

        // 現在のステージ
        public int current_stage;

        // クリア済みのステージ
        public int clear_stage;

        // 最大ステージ
        public int max_stage;

        // 現在の所持金
        public int money;

        // 現在の作れる数
        public int max_item; 

        // 持っている作れる数
        public int item_foot;      // 足跡

        /// <summary>
        /// The field and its PlayerPrefs key are both spelled "itme_map"; changing the key string
        /// would make existing saves load as 0.
        /// </summary>
        public int itme_map;       // 地図

        public int item_light;     // ライト
    }

    // ----------------------------------------------------------------------------
    /// <summary>
    /// ゲームのデータを保存する
    /// </summary>
    public static void DataSave()
    {
        // ステージ番号
        PlayerPrefs.SetInt("current_stage", save_data.current_stage);

        // クリア済みのステージ
        PlayerPrefs.SetInt("clear_stage", save_data.clear_stage);

        // 所持金
        PlayerPrefs.SetInt("money", save_data.money);

        // 足跡
        PlayerPrefs.SetInt("item_foot", save_data.item_foot);

        // 地図
        PlayerPrefs.SetInt("itme_map", save_data.itme_map);

        // ライト
        PlayerPrefs.SetInt("item_light", save_data.item_light);

        // 名前
        PlayerPrefs.SetString("player_name", save_data.player_name);

        // 保存する
        PlayerPrefs.Save();
        // max_stage and max_item are not stored: DataLoad rereads max_stage from the CSV and
        // resets max_item to 0.
        Debug.Log("DataSave");

    }


    // ----------------------------------------------------------------------------
    /// <summary>
    /// ゲームデータをロードする
    /// </summary>
    public static void DataLoad()
    {
        // PlayerPrefsに保存されているか確認する
        //  キーの値でデータが保存されているか確認する

        // 名前
        if (PlayerPrefs.HasKey("player_name"))
        {
            save_data.player_name = PlayerPrefs.GetString("player_name");
        }
        else
        {
            // Each missing key falls back to a default: "no_name" for the name, 0 for every
            // number.
            save_data.player_name = "no_name";
        }

        // 所持金
        if (PlayerPrefs.HasKey("money"))
        {
            save_data.money = PlayerPrefs.GetInt("money");
        }
        else
        {
            save_data.money = 0;
        }

        // クリア済みのステージ
        if (PlayerPrefs.HasKey("clear_stage"))
        {
            save_data.clear_stage = PlayerPrefs.GetInt("clear_stage");
        }
        else
        {
            save_data.clear_stage = 0;
        }


        // 足跡
        if (PlayerPrefs.HasKey("item_foot"))
        {
            save_data.item_foot = PlayerPrefs.GetInt("item_foot");
        }
        else
        {
            save_data.item_foot = 0;
        }

        // 地図
        if (PlayerPrefs.HasKey("itme_map"))
        {
            save_data.itme_map = PlayerPrefs.GetInt("itme_map");
        }
        else
        {
            save_data.itme_map = 0;
        }

        // ライト
        if (PlayerPrefs.HasKey("item_light"))
        {
            save_data.item_light = PlayerPrefs.GetInt("item_light");
        }
        else
        {
            save_data.item_light = 0;
        }

        // ステージ番号
        if (PlayerPrefs.HasKey("current_stage"))
        {
            save_data.current_stage = PlayerPrefs.GetInt("current_stage");
        }
        else
        {
            save_data.current_stage = 0;
        }

        // ---------------------------------------
        // ステージ最大数を取得
        int stage_num = 0;

        // CSVの内容を文字列として受け取る
        TextAsset data = Resources.Load("CSV/SaveData/SaveData") as TextAsset;
        // Windows line endings are first turned into "\n" so the split gives one entry per line.
        string[] lines = data.text.Replace("\r\n", "\n").Split('\n');

        // Only the first line is used; cells[1] is its second comma-separated cell, e.g. a first
        // line "max,10" gives max_stage 10.
        List<string> arrayLineList = new List<string>(lines);

        // 1行目の情報を読み込む
        string[] cells = arrayLineList[0].Split(","[0]);

        // ステージの最大数を文字から整数に変換する
        int.TryParse(cells[1], out stage_num);

        // ----------------------------------
        // ステージ最大数を代入する
        save_data.max_stage = stage_num;

        // ----------------------------------
        // ステージをセーブされている数値が決められた最大値を超えているかの確認
        if(save_data.current_stage > save_data.max_stage)
        {
            // Only current_stage is checked against the limit; for example, with max_stage 10 a
            // saved stage 12 becomes 0, while clear_stage is kept as it was loaded.
            save_data.current_stage = 0;        // 最大値を超えているので0で初期化
        }

        // ----------------------------------
        // 使用するアイテムの最大値を初期化する
        save_data.max_item = 0;      

        // ログ
        Debug.Log("DataLoad");
    }



    /// <summary>
    /// ゲームのセーブデータを調べる
    /// </summary>
    public static SAVE_DATA FindSaveData()
    {
        // Returns a copy of the record, so callers must use the setters to change saved values.
        return save_data;
    }

    /// <summary>
    /// 現在のステージを変更する
    /// </summary>
    public static void SetCurrentStage(int set_stage_num)
    {
        save_data.current_stage = set_stage_num;

        // ">= max_stage + 1" is the same test as "> max_stage"; for example, with max_stage 10 a
        // request for 15 becomes 10. There is no lower clamp, so a negative value is stored as it
        // is.
        if(save_data.current_stage >= save_data.max_stage + 1)
        {
            save_data.current_stage = save_data.max_stage;
        }

        // クリアステージの値も進める
        SetClearStage(save_data.current_stage);

    }

    /// <summary>
    /// 所持金を設定する
    /// </summary>
    /// <param name="vlue"></param>
    public static void SetCurrentMoney(int vlue)
    {
        // Unlike AddCurrentMoney, this stores the value with no 0 to 99999 clamp.
        save_data.money = vlue;
    }

    /// <summary>
    /// 足跡の量を変更する
    /// </summary>
    /// <param name="vlue"></param>
    public static void SetItemFoot(int vlue )
    {
        // The item setters store the value as given, with no bounds.
        save_data.item_foot = vlue;
    }

    /// <summary>
    /// 地図の量を変更する
    /// </summary>
    /// <param name="vlue"></param>
    public static void SetItemMap(int vlue)
    {
        save_data.itme_map = vlue;
    }

    /// <summary>
    /// ライトの量を変更する
    /// </summary>
    /// <param name="vlue"></param>
    public static void SetItemLight(int vlue)
    {
        save_data.item_light = vlue;
    }

    /// <summary>
    /// クリア済みのステージを変更する
    /// </summary>
    /// <param name="vlue"></param>
    public static void SetClearStage(int vlue)
    {
        // まだ送られてきた値よりも少なければ変更
        if(save_data.clear_stage <= vlue)
        {
            // clear_stage can only rise: with clear_stage 5, a call with 3 leaves it at 5 and a
            // call with 7 sets it to 7.
            save_data.clear_stage = vlue;
        }      
    }



    /// <summary>
    ///  現在のステージを加算する
    /// </summary>
    public static void AddCurrentStage(int add_stage_num)
    {
        // For example, current 9 plus 3 with max_stage 10 gives 12, which is clamped to 10, and
        // clear_stage is raised to 10. A negative add can take the stage below 0, and clear_stage
        // then stays where it was.
        save_data.current_stage += add_stage_num;

        if (save_data.current_stage >= save_data.max_stage + 1)
        {
            save_data.current_stage = save_data.max_stage;
        }

        // クリアステージの値も進める
        SetClearStage(save_data.current_stage);     

    }

    /// <summary>
    /// 所持金を加算する
    /// </summary>
    /// <param name="vlue"></param>
    public static void AddCurrentMoney(int vlue)
    {
        // 自分の値を送られてきた量だけ加算する
        save_data.money += vlue;

        // The total is clamped to 0 to 99999: 99990 plus 20 gives 99999, and 50 plus -80 gives 0.
        if(save_data.money >= 99999)
        {
            // 最大値以上は上がらない
            save_data.money = 99999;
        }
        else if(save_data.money <= 0)
        {
            // 最小値以下は下がらない
            save_data.money = 0;
        }
    }

    /// <summary>
    /// 作れるアイテムの量を加算する
    /// </summary>
    /// <param name="vlue"></param>
    public static void AddMaxitem(int vlue)
    {
        save_data.max_item += vlue;
        // Only the upper bound of 99999 is applied, so a negative add can leave max_item below 0.
        if (save_data.max_item >= 99999)
        {
            save_data.max_item = 99999;
        }
    }

    /// <summary>
    /// 足跡を加算する
    /// </summary>
    /// <param name="vlue"></param>
    public static void AddItemFoot(int vlue)
    {
        // The item counts are added with no clamp, so they can go negative or past 99999.
        save_data.item_foot += vlue;
    }

    /// <summary>
    /// 地図を加算する
    /// </summary>
    /// <param name="vlue"></param>
    public static void AddItemMap(int vlue)
    {
        save_data.itme_map += vlue;
    }

    /// <summary>
    /// ライトを加算する
    /// </summary>
    /// <param name="vlue"></param>
    public static void AddItemLight(int vlue)
    {
        save_data.item_light += vlue;
    }



}
