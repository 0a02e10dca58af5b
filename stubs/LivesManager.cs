// Stand-in for the time-based lives asset (ExaGames): a count of lives up to a maximum, and
// infinite lives (always full, none spent) until a number of minutes has passed. Refill over time
// is not kept.
using System;
using UnityEngine;

namespace ExaGames.Common.TimeBasedLifeSystem
{
    public class LivesManager : MonoBehaviour
    {
        public int MaxLives = 5;
        [SerializeField] int lives = 5;
        DateTime infiniteUntil;

        public int Lives { get { return HasInfiniteLives ? MaxLives : lives; } }
        public bool HasInfiniteLives { get { return DateTime.UtcNow < infiniteUntil; } }
        public bool HasMaxLives { get { return Lives >= MaxLives; } }

        public void GiveLives(int quantity)
        {
            lives = Math.Min(MaxLives, lives + quantity);
        }

        public void ConsumeLives(int quantity)
        {
            if (!HasInfiniteLives) lives = Math.Max(0, lives - quantity);
        }

        public void GiveInifinite(int minutes)
        {
            infiniteUntil = DateTime.UtcNow.AddMinutes(minutes);
        }
    }
}
