/*
 * A test helper button. When clicked, it overwrites the current player's skills, inventory, money,
 * attributes, mood, virtue, the three opinion scores and rank with values set in the inspector. It
 * can then destroy a given canvas. All changes go through the objects exposed by the player from
 * PlayerLocator.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Characters.Attributes;
using Vellezo.Rlcs.Characters.Skills;
using Vellezo.Rlcs.Inventory;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Utils.Testing {
    [RequireComponent(typeof(Button))]
    public class ButtonSetPlayer : MonoBehaviour {
        private Button btn;

        [SerializeField]
        private Canvas canvasSetPlayer;
        [SerializeField]
        bool destroyCanvasOnClick = false;
        
        [Space(10), Tooltip("Player skills to use in this test"), SerializeField] 
        SkillsData playerTestSkills;
        [SerializeField]
        DataAttributesInitializer playerTestAttributes;
        [Tooltip("Player's inventory to use in this test"), SerializeField]
        InventoryInitializer playerTestInventory;
        [SerializeField]
        int playerTestMood = 70;
        [SerializeField]
        int playerTestMoney = 0;
        [SerializeField]
        int playerTestVirtue = 0;
        [SerializeField]
        int playerTestRank = 0;
        
        [SerializeField]
        int comradesOpinion = 0;
        [SerializeField]
        int superiorOpinion = 0;
        [SerializeField]
        int commanderOpinion = 0;

        void Awake() {
            btn = GetComponent<Button>();
            btn.onClick.AddListener(SetPlayer);
        }
        
        private void SetPlayer() {
            IPlayer player = PlayerLocator.GetPlayer();
            player.Skills.OverrideSkills(playerTestSkills);
            // The inventory is cleared before the test inventory is added, so the result holds
            // only the configured items. The null arguments are passed as they are to the
            // initializer.
            player.Inventory.ClearAll();
            playerTestInventory.InitializeInventory(player.Inventory, null, null);
            // The configured amount is passed to ChangeMoney; the money is not set directly.
            player.Money.ChangeMoney(playerTestMoney);
            player.Attributes.OverrideAttributes(playerTestAttributes);
            player.Stats.Mood = playerTestMood;
            player.Stats.Virtue = playerTestVirtue;
            
            player.PlayerOpinions.Comrades.Score = comradesOpinion;
            player.PlayerOpinions.Superior.Score = superiorOpinion;
            player.PlayerOpinions.Commander.Score = commanderOpinion;

            // Promote is called once per unit of playerTestRank, starting from whatever rank the
            // player already holds. Zero or negative values promote nothing.
            for (int i = 0; i < playerTestRank; i++) {
                player.Rank.Promote();
            }
            
            // The canvas is destroyed only when the flag is set, so by default the panel stays
            // open for further clicks.
            if(destroyCanvasOnClick)
                Destroy(canvasSetPlayer.gameObject);
        }
    }
}
