using System;
using GameLogic;
using UnityEngine;
using Xunit;

namespace Tests.GameLogic
{
    // CAIAnimal on a GameObject with MbAnimal, set up the way MbAnimal.StartFSM does.
    [Collection("Engine")]
    public class AnimalAITests
    {
        class ProbeAnimal : CAIAnimal
        {
            public int State { get { return m_fsmManager.getCurrentStateID(); } }
        }

        static CCreatureTmpl Cow()
        {
            CCreatureTmpl tmpl = new CCreatureTmpl { Index = 2901, Name = "Cow", Category = (byte)CEntityEnum.ECreatureCate.E_ANIMAL,
                GrownTime = 2, FruitTime = 1, MatureTime = 1, Fodder = 3001, OutputID = 6001, OutputNum = 1 };
            CCreatureTable.Instance.Tmpls[tmpl.Index] = tmpl;
            return tmpl;
        }

        static ProbeAnimal StartAI(GameObject go, DateTime startTime)
        {
            MbAnimal animal = go.GetComponent<MbAnimal>();
            animal.AnimalTmpl = CCreatureTable.Instance.GetTmpl(animal.AnimalID);
            ProbeAnimal ai = new ProbeAnimal { Owner = go };
            ai.FSMStateProcessParam.AnimalTmpl = animal.AnimalTmpl;
            ai.FSMStateProcessParam.StartTime = startTime;
            ai.setFSMStates();
            return ai;
        }

        static string Flag(GameObject go)
        {
            MbBillboardObject b = go.GetComponentInChildren<MbBillboardObject>();
            return b == null ? null : b.TexturePath;
        }

        [Fact]
        public void AnimalMovesThroughItsStatesAsTimePasses()
        {
            EngineHost.Reset();
            CCreatureTmpl tmpl = Cow();
            GameObject go = new GameObject("Cow");
            go.AddComponent<MbAnimal>().AnimalID = tmpl.Index;

            ProbeAnimal ai = StartAI(go, DateTime.MinValue);     // never fed
            Assert.Equal(CAIAnimal.FSM_STATE_HUNGRY, ai.State);
            Assert.Equal(CPrefabFile.MTX_AnimalHungry, Flag(go));
            ai.update(100f);
            Assert.Equal(CAIAnimal.FSM_STATE_HUNGRY, ai.State);

            ai.FeedAnimal();
            Assert.Equal(CAIAnimal.FSM_STATE_GROWN, ai.State);
            Assert.Null(Flag(go));
            ai.update(1.5f);
            Assert.Equal(CAIAnimal.FSM_STATE_GROWN, ai.State);
            ai.update(0.6f);
            Assert.Equal(CAIAnimal.FSM_STATE_MATURE, ai.State);
            ai.update(1.8f);
            Assert.False(ai.CanHarvest());
            ai.update(0.2f);
            Assert.True(ai.CanHarvest());
            Assert.Equal(CPrefabFile.MTX_AnimalHarvest, Flag(go));

            ai.Harvest();
            Assert.Equal(CAIAnimal.FSM_STATE_HUNGRY, ai.State);

            // fed 3 s ago: resumes in the mature state with 1 s done, harvestable 1 s later
            GameObject go2 = new GameObject("Cow2");
            go2.AddComponent<MbAnimal>().AnimalID = tmpl.Index;
            ProbeAnimal ai2 = StartAI(go2, CServerTime.Now().AddSeconds(-3));
            Assert.Equal(CAIAnimal.FSM_STATE_MATURE, ai2.State);
            ai2.update(0.9f);
            Assert.False(ai2.CanHarvest());
            ai2.update(0.2f);
            Assert.True(ai2.CanHarvest());
        }

        [Fact]
        public void MbAnimalRunsItsAIWithTheFrames()
        {
            EngineHost.Reset();
            CCreatureTmpl tmpl = Cow();
            GameObject go = new GameObject("Cow");
            MbAnimal animal = go.AddComponent<MbAnimal>();
            animal.AnimalID = tmpl.Index;
            EngineHost.Step(1f / 30f);
            animal.StartFSM(CServerTime.Now(), 0);
            Frames.Seconds(3.5f);
            Assert.Null(Flag(go));
            Frames.Seconds(0.7f);
            Assert.Equal(CPrefabFile.MTX_AnimalHarvest, Flag(go));
        }
    }
}
