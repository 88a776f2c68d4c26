/*
 * Checks that the login set of CSV tables loads through a manager plus listener on one GameObject,
 * and that a debug player can be built from them. LoadLoginTables resets the engine, adds both
 * components, empties the item templates and runs frames until the load has finished. The first
 * test then checks the completion notice, which scene sets are complete, and the table contents.
 * The second test also nulls two singletons through Fresh before DebugInit fills the main player's
 * bag.
 */
using System.Reflection;
using GameLogic;
using TalriTia.Utility;
using UnityEngine;
using Xunit;

namespace Tests.GameLogic
{
    // MbTableManager + MbTableLoader reading the shipped StreamingAssets/Table CSVs, and the debug
    // player that the login set of tables makes possible.
    [Collection("Engine")]
    public class TableTests
    {
        class LoadListener : MonoBehaviour
        {
            /// <summary>
            /// Counts completion notices; the test expects exactly one, even after a second login
            /// load request.
            /// </summary>
            public int m_calls;
            void OnTableLoadComplete() { m_calls++; }
        }

        static MbTableManager LoadLoginTables(out LoadListener listener)
        {
            // Emptying the item templates means the item 3001 values read later can only have come
            // from this load.
            EngineHost.Reset();
            GameObject go = new GameObject("TableManager");
            MbTableManager mgr = go.AddComponent<MbTableManager>();
            listener = go.AddComponent<LoadListener>();
            CItemTable.Instance.Tmpls.Clear();
            // 20 frames at the default 1/30 s step is about 0.67 s of game time; it stops early if
            // a quit is requested.
            Frames.Run(20);
            return mgr;
        }

        [Fact]
        public void LoginTablesLoadFromCsvAndNotify()
        {
            LoadListener listener;
            MbTableManager mgr = LoadLoginTables(out listener);
            Assert.NotNull(mgr.GetComponent<MbTableLoader>());
            Assert.Equal(1, listener.m_calls);
            Assert.True(mgr.IsTableLoadComplete(MbTableManager.ETableLoadSceneType.ETLST_LOGIN));
            Assert.False(mgr.IsTableLoadComplete(MbTableManager.ETableLoadSceneType.ETLST_LOBBY));

            Assert.Equal("Wheat Seed", CItemTable.Instance.GetTmpl(3001).Name);
            Assert.Equal(99, CItemTable.Instance.GetTmpl(3001).Stack);
            Assert.NotEmpty(CPlayerlevelTable.Instance.Tmpls);
            Assert.NotEmpty(CGuideTable.Instance.Tmpls);
            Assert.NotEmpty(CGuidestepTable.Instance.Tmpls);
            Assert.NotEmpty(CCreatureTable.Instance.Tmpls);
            Assert.NotEmpty(CEffectTable.Instance.Tmpls);

            mgr.StartLoadTable(MbTableManager.ETableLoadSceneType.ETLST_LOGIN);    // done once only
            Frames.Run(20);
            Assert.Equal(1, listener.m_calls);
        }

        // a fresh singleton, as at the start of the program (other tests may have seeded one)
        static void Fresh<T>() where T : class
        {
            // If CSingleton<T> has no static field named m_instance, GetField returns null and
            // SetValue throws NullReferenceException.
            typeof(CSingleton<T>).GetField("m_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }

        [Fact]
        public void DebugInitFillsTheMainPlayersBag()
        {
            LoadLoginTables(out _);
            Fresh<CPlayerDebug>();
            Fresh<CPlayerManager>();
            // The tag is set before DebugInit, and the test asserts that the main player sits on
            // this very object.
            GameObject player = new GameObject("Player") { tag = "Player" };
            CPlayerDebug.Instance.DebugInit();

            CPlayer main = CPlayerManager.Instance.MainPlayer;
            Assert.Same(player, main.gameObject);
            CStatsNum<ushort> nums = main.ItemBag.ItemNums;
            Assert.Equal(1, nums.GetNum(10001));
            Assert.Equal(6, nums.GetNum(8001));
            Assert.Equal(10, nums.GetNum(8002));
            Assert.Equal(5, nums.GetNum(3001));
            Assert.Equal(5, nums.GetNum(3002));
        }
    }
}
