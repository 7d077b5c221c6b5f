/*
 * Base class for the objects a world holds: the world calls UpdateTimers and then Active each
 * frame, and Draw when drawing, and subclasses override the last two. Position keeps an attached
 * Sprite in step, and timers run actions after a delay in seconds, once or repeatedly.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Engine
{
    public class GameObject
    {
        private class Timer
        {
            public Action Action;
            public float Seconds;
            public float TimeLeft;
            public bool Repeat;
        }

        private readonly List<Timer> _timers = new List<Timer>();
        private Vector2 _position;

        public string ObjType { get; set; }
        public Sprite Graphic { get; set; }
        public Vector2 Velocity;

        /// <summary>
        /// Moving the object moves its Graphic with it.
        /// </summary>
        public Vector2 Position
        {
            get { return _position; }
            set
            {
                _position = value;
                // Only assignment through Position moves the Graphic; a Graphic attached
                // afterwards keeps its own position until Position is next set.
                if (Graphic != null)
                    Graphic.Position = value;
            }
        }
        public float X { get { return _position.X; } }
        public float Y { get { return _position.Y; } }

        public virtual void Active(float deltaTime)
        {
        }
        public virtual void Draw(SpriteBatch spriteBatch)
        {
        }

        /// <summary>
        /// Calls the action after the given seconds, and again every time they pass if repeat is set.
        /// </summary>
        public void SetTimer(float seconds, Action action, bool repeat)
        {
            _timers.Add(new Timer { Action = action, Seconds = seconds, TimeLeft = seconds, Repeat = repeat });
        }

        public void ClearTimer(Action action)
        {
            // Delegates compare by target and method, so a new method group for the same method on
            // the same object removes every timer made with it.
            _timers.RemoveAll(timer => timer.Action == action);
        }

        internal void UpdateTimers(float deltaTime)
        {
            // A copy, since an action may set or clear timers.
            foreach (var timer in _timers.ToArray())
            {
                timer.TimeLeft -= deltaTime;
                if (timer.TimeLeft > 0)
                    continue;

                // Adding the period to what is left carries any overshoot. For example, 0.1
                // seconds at 0.03 per frame fires on the fourth frame with -0.02 left, then waits
                // 0.08.
                if (timer.Repeat)
                    timer.TimeLeft += timer.Seconds;
                else
                    _timers.Remove(timer);
                // The action runs after the timer is rescheduled or removed, so it can clear or
                // set its own timer without that being undone.
                timer.Action();
            }
        }
    }
}
