/*
 * Builds a battle by instantiating the battle prefab and the Lua battle-phase helper under one
 * parent, then handing the init data and the helper to the new gateway for configuration.
 */
using UnityEngine;
using Vellezo.Rlcs.Characters.LuaFunctions;
using Vellezo.Rlcs.Common;
using Vellezo.Rlcs.Dialogue;

namespace Vellezo.Rlcs.Battle
{
    public class BattleFactory
    {
        private BattleInitGateway battlePrefab;

        private LuaBattleHelper luaBattlePhasePrefab;
        
        private Transform parent;

        public BattleFactory(BattleInitGateway battlePrefab, LuaBattleHelper luaBattlePhasePrefab, Transform parent)
        {
            this.battlePrefab = battlePrefab;
            this.luaBattlePhasePrefab = luaBattlePhasePrefab;
            this.parent = parent;
        }

        public void MakeBattle(IBattleInitData initData)
        {
            // The gateway is created first and the helper second, and only after both exist is the
            // gateway initialized, because it passes its board to the helper.
            BattleInitGateway gateway = Object.Instantiate(battlePrefab, parent);
            LuaBattleHelper luaHelper = MakeLuaBattlePhase();
            gateway.InitConfigurableData(initData, luaHelper);
        }

        private LuaBattleHelper MakeLuaBattlePhase()
        {
            return Object.Instantiate(luaBattlePhasePrefab, parent);
        }
    }
}
