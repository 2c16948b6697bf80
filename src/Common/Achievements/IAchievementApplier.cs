/*
 * Declares a parameterless void method named after each achievement, so a caller grants an
 * achievement by calling the matching method and passes no data. Since no method takes arguments,
 * whatever decides that an achievement is earned must already be settled before the call. Since
 * every method returns void, a caller cannot learn through this interface whether an achievement
 * was newly granted or already held.
 */
using UnityEngine;

namespace Vellezo.Rlcs.Common.Achievements
{
    public interface IAchievementApplier
    {
        void Agamemnon();
        void CarthagoNova();
        void Consul();
        void FleetFooted();
        void Hoarder();
        void KilledGiant();
        void MasterSpy();
        void PristineTriumph();
        void Sharpshooter();
        void SonOfMars();
        void SparringPartner();
        void Skeptic();
        void Senator();
        void Triumph();
        void Ulysses();
        void Veteran();
        void Wrestler();
        void Duelist();
        void Champion();
        void Achilles();
        void Distiguished();
        void Prominent();
        void Hero();
        void FullPodium();
        void Muralis();
        void HumanSiegeTower();
        void ModelCitizenAfrica();
        void ModelCitizenHispania();
        void ModelCitizenMacedonia();
        void Obsidionalis();
        void OnOlympus();
        void Tesserarius();
        void Optio();
        void CenturioPosterior();
        void CenturioPrior();
        void PrimusCenturio();
        void AverageProfessional();
        void Excellent();
        void WorldClassShield();
        void WorldClassSword();
    }
}
