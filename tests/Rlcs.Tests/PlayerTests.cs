using System.Linq;
using UnityEngine;
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Characters.Trackers;
using Vellezo.Rlcs.Management;
using Xunit;

namespace Rlcs.Tests
{
    /// <summary>
    /// P1-P8, L4, L5: the player, its equipment and its progression.
    /// </summary>
    public class PlayerTests : GameTest
    {
        [Fact]
        public void NewGameGivesBackTheStartingPlayer()
        {
            GameObject boot = StartGame();
            IPlayer player = PlayerLocator.GetPlayer();
            Assert.Same(Find<PlayerCharacter>(boot, "Player"), player);
            Assert.Equal(55, player.Attributes.Strength);
            Assert.Equal(50, player.Stats.MaxHealth);
            GameManagementLocator.GamePersistence.Reset();
            Assert.Equal("gladius", player.Inventory.Weapon.HeldWeapon.ItemId);
            string firstScrt = player.Scrt;

            // A run changes the player in every part.
            player.Stats.Health -= 20;
            player.Stats.Mood = 10;
            player.Attributes.Strength = 70;
            player.Skills.ShortSword = 60;
            player.Money.ChangeMoney(300);
            player.Rank.Promote();
            player.PlayerOpinions.Comrades.Score = 80;
            for (int i = 0; i < 5; i++)
            {
                player.ActivityTracker.MoreExercise(ActivityType.Workout);
            }
            player.DecorationsCase.AddDecoration(GameManagementLocator.GamePersistence.GetDecoration("armilla"), 1);
            player.Inventory.WieldWeapon(player.Inventory.Weapon.Stash.GetItems().First());
            player.PlayerEnhancement.NaturalSwordsman = true;
            Assert.True(player.ActivityTracker.CurrentStress > 0);

            GameManagementLocator.GamePersistence.Reset();

            Assert.Equal(55, player.Attributes.Strength);
            Assert.Equal(40, player.Skills.ShortSword);
            Assert.Equal(player.Stats.MaxHealth, player.Stats.Health);
            Assert.Equal(60, player.Stats.Mood);
            Assert.Equal(-2, player.PlayerOpinions.Comrades.Score);
            Assert.Equal(50, player.Money.Wealth);
            Assert.Equal(0, player.Rank.CurrentRank);
            Assert.Equal(0f, player.ActivityTracker.CurrentStress);
            Assert.False(player.DecorationsCase.HasDecorations());
            Assert.Equal("gladius", player.Inventory.Weapon.HeldWeapon.ItemId);
            Assert.Single(player.Inventory.Weapon.Stash.GetItems());
            Assert.False(player.PlayerEnhancement.NaturalSwordsman);
            Assert.NotEqual(firstScrt, player.Scrt);
            Assert.Empty(Host.Errors);
        }
    }
}
