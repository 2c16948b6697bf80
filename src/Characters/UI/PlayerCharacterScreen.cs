/*
 * Builds the player character screen. Awake wires the help button to the help runner. Start reads
 * the player once and hands the attributes, skills, rank and money to the child displays, then
 * shows the name.
 */
using Vellezo.Rlcs.Manual;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Characters.UI
{
    public class PlayerCharacterScreen : MonoBehaviour
    {
        [SerializeField]
        AttributesDisplayContainer attributesDisplayContainer;
        [SerializeField]
        DisplaySkills skillsDisplay;
        [SerializeField]
        DisplaySecondarySkills secondarySkillsDisplay;
        [SerializeField]
        DisplayRank rankDisplay;
        [SerializeField, Space(10)]
        Text txtPlayerName;

        [Space(10)]
        [Header("Help")]
        [SerializeField]
        PlayerScreenHelpRunner helpRunner;
        [SerializeField]
        Button btnHelp;


        private void Awake()
        {
            btnHelp.onClick.AddListener(helpRunner.Run);
        }


        /// <summary>
        /// Start comes after the Awake of the screen's active children, so the attribute container
        /// has fetched its display and the sliders have their ranges before any values are set.
        /// </summary>
        private void Start()
        {
            var player = PlayerLocator.GetPlayer();

            attributesDisplayContainer.Refresh(player.Attributes);
            skillsDisplay.Refresh(player.Skills);
            // Both skill displays read the same set, and each shows its own three skills.
            secondarySkillsDisplay.Refresh(player.Skills);

            rankDisplay.Refresh(player.Rank, player.Money);

            txtPlayerName.text = player.CharName;
        }



        private void OnValidate()
        {

        }

    }
}
