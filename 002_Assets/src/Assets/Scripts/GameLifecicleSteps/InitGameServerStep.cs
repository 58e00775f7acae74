/*
 * Turns on collisions between objects that are both on the BulletLayer physics layer. When
 * started, the step finishes at once and does nothing on updates.
 */
using com.VelteRel.BattleServer.Model;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.LifeCicle.Steps;
using UnityEngine;

namespace Assets.VelteRel.ZombiBattle.Scripts.Server.GameLifecicleSteps
{
    public class InitGameServerStep : GameStep
    {
        public InitGameServerStep(IGameData gameData) : base(gameData)
        {
            // The layer setting is applied when the step is constructed, not when Start runs.
            // Passing false to IgnoreLayerCollision enables BulletLayer-to-BulletLayer collisions.
            var bulletLayerLayerMask = LayerMask.NameToLayer("BulletLayer");
            Physics2D.IgnoreLayerCollision(bulletLayerLayerMask,bulletLayerLayerMask, false);

        }
        
        public override void Start(SendEvent sendEvent)
        {
            OnFinished();
        }

        public override void Update(float value = 0)
        {
        }

        public override string StepId
        {
            get { return "InitGameServerStep"; }
        }
    }
}
