using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Ralbeto
{
    // Spinner parts that turn around their tile and projectiles that home in on players; touching either costs a player one hp.
    class Hazard : GameObject
    {
        // The id of the player who fired it, so it spares them; spinner parts use -1.
        public int id;

        // Seconds left before RoomData drops it.
        public float duration;

        // How fast a spinner part turns, in radians per second.
        private float velstatic;

        // A spinner part's distance from the spinner centre, or a projectile's speed in pixels per second.
        private int dist;

        // The point a spinner part turns around.
        private Vector2 center;

        // Where a projectile was fired from; it heads for the target farthest from here.
        private Vector2 origin;

        // The position a projectile homes in on.
        private Vector2 target;

        // Spinner parts get a negative id and last until SwitchLayouts removes them; projectiles last for the given duration.
        public Hazard(int _id, float _duration, Color color, Vector2 _position, float _velstatic, int _dist, float _direction)
        {
            id = _id;
            texture = Assets.hazard;
            position = _position;
            velstatic = _velstatic;
            dist = _dist;
            direction = _direction;

            if (id < 0)
            {
                duration = float.MaxValue;
                // Direction 0 lies below the centre and 180 above it, so the centre is found by stepping back along that line.
                center = position + Config.DegreeToVector2(direction + 90) * dist;
            }
            else
            {
                duration = _duration;
                // A wave starts off in random directions and turns towards its target, so its projectiles fan out.
                dir = Config.DegreeToVector2(Config.random.Next(360));
                origin = position;
                target = position;
            }

            hitbox = new Rectangle((int)position.X - 10, (int)position.Y - 10, 20, 20);
            SetAnimation(new Rectangle(0, 0, 20, 20), 0, 0);
            animation.SetColor(color);
        }

        // Turns a spinner part around its centre, or flies a projectile towards its target and counts its time down.
        public override void Update(float deltaTime)
        {
            // Like RoomData, a negative id tells a spinner part from a projectile.
            if (id < 0)
            {
                direction += Config.Degrees(velstatic * deltaTime);
                position = center - Config.DegreeToVector2(direction + 90) * dist;
            }
            else
            {
                duration -= deltaTime;
                if (target != position)
                {
                    dir += Vector2.Normalize(target - position) * 5 * deltaTime;
                    dir.Normalize();
                }
                position += dir * dist * deltaTime;
            }

            hitbox = new Rectangle((int)position.X - 10, (int)position.Y - 10, 20, 20);
            base.Update(deltaTime);
        }

        // Picks the position farthest from where the projectile was fired, which leads it away from its shooter.
        public void UpdateTargetPos(List<Vector2> targets)
        {
            float farthest = -1;
            for (int i = 0; i < targets.Count; i++)
            {
                float distance = Vector2.Distance(origin, targets[i]);
                if (distance > farthest)
                {
                    farthest = distance;
                    target = targets[i];
                }
            }
        }
    }
}
