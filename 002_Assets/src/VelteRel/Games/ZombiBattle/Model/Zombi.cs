/*
 * Holds one zombie's battle state and raises an event on each change. Aim and Shoot store a new
 * AimData, angle first and force second, and Shoot also counts the shot. Damaged adds to
 * CountDamage, and the first hit that brings Life() to zero or below sets isDie and raises
 * OnKilled once. TeleportTo only announces the teleport id to listeners. JsonProperty lets
 * Json.NET write the private setters of ActiveItems, AimData, CountDamage and isDie when it reads
 * a zombie.
 */
namespace com.VelteRel.Games.ZombiBattle.Model
{
    using System;
    using BattleServer.Model.Data;
    using Data;
    using Newtonsoft.Json;

    // A player's zombie: the battle model the server owns and sends to the clients inside CreatPlayersEvent.
    public class Zombi : IPlayer
    {
        /// <summary>
        /// Null until SetZombieView is called; GetZombieView returns it as set.
        /// </summary>
        private ZombiView _view;
        private int _shootCount;

        public event Action<Zombi> OnShot;
        public event Action<AimEventArg> OnAim;
        public event Action<Zombi, int> OnDamaged;
        public event Action<Zombi> OnKilled;
        public event Action<Zombi, string> OnTeleported;

        public Zombi(string name, CharacterType characterType, ZBZombiDirection direction, int hp)
        {
            Name = name;
            CharacterType = characterType;
            Direction = direction;
            HP = hp;
            // Starts aimed at angle 0 with force 0, so AimData is never null.
            AimData = new AimData(0f, 0f);
        }

        public string ID { get; set; }
        public string Name { get; private set; }
        public CharacterType CharacterType { get; private set; }
        public ZBZombiDirection Direction { get; private set; }
        public int HP { get; private set; }
        public int WeaponId { get; set; }
        public bool isBot { get; set; }
        public bool IsPreparing { get; set; }

        [JsonProperty]
        public string[] ActiveItems { get; private set; }

        [JsonProperty]
        public AimData AimData { get; private set; }

        [JsonProperty]
        public int CountDamage { get; private set; }

        [JsonProperty]
        public bool isDie { get; private set; }

        public void SetActiveItems(string[] activeItems)
        {
            ActiveItems = activeItems;
        }

        public int Life()
        {
            return HP - CountDamage;
        }

        public int GetShootCount()
        {
            return _shootCount;
        }

        /// <summary>
        /// Parameters come angle then force, the reverse of Shoot's force then angle.
        /// </summary>
        public void Aim(float angle, float force)
        {
            AimData = new AimData(angle, force);
            OnAim?.Invoke(new AimEventArg(this, AimData));
        }

        public void Shoot(float force, float angle)
        {
            AimData = new AimData(angle, force);
            _shootCount++;
            OnShot?.Invoke(this);
        }

        // Every hit counts as damage taken; the hit that uses up the HP kills.
        public void Damaged(int dmg)
        {
            CountDamage += dmg;
            // OnDamaged fires before the kill check, so its handlers see the hit before OnKilled
            // does.
            OnDamaged?.Invoke(this, dmg);
            // isDie stops a second kill: with HP 100, hits of 60 and 50 bring Life to -10 and
            // kill; a further hit of 10 makes it -20 but raises no OnKilled.
            if (!isDie && Life() <= 0)
            {
                isDie = true;
                OnKilled?.Invoke(this);
            }
        }

        public void TeleportTo(string teleportId)
        {
            OnTeleported?.Invoke(this, teleportId);
        }

        public void SetZombieView(ZombiView view)
        {
            _view = view;
        }

        public ZombiView GetZombieView()
        {
            return _view;
        }
    }
}
