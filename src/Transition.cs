/*
 * Covers the screen with a grid of white squares whose opacity changes in a diagonal wave from the
 * top-left corner. Fill creates one Node per grid cell, and Update changes each node's alpha once
 * its delay has passed, in the direction set by the current state. Fading out ends in Reset, which
 * zeroes every alpha and sets state to None, while fading in ends at Done. The caller calls Update
 * and Draw each frame and sets state to FadeIn to cover the screen again.
 */
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;

namespace Ralbeto
{
    struct Node
    {
        /// <summary>
        /// The delay in seconds before this tile starts fading.
        /// </summary>
        public float delay;
        public Vector2 position;
        public Vector2 center;
        public Rectangle frame;
        public float rotation;
        public float scale;
        public float alpha;

        public Node(float _delay, Vector2 _position, Rectangle _frame, float _rotation, float _alpha)
        {
            delay = _delay;
            position = _position;
            frame = _frame;
            rotation = _rotation;

            // Node's properties
            frame.X = (int)position.X;
            frame.Y = (int)position.Y;
            center = new Vector2(frame.Width / 2, frame.Height / 2);

            scale = 1;
            alpha = _alpha;
        }
    }

    class Transition
    {
        public enum TransitionState { None, FadeIn, fadeOut, Done }
        public TransitionState state;
        List<Node> nodes;
        Rectangle frame;
        float timer;
        float duration;

        /// <summary>
        /// default constructor
        /// </summary>
        public Transition(float _duration)
        {
            duration = _duration;
            nodes = new List<Node>();
            timer = 0;
            // Each square is the screen size divided by the grid count, truncated to whole pixels;
            // a 1280-wide screen with 16 columns gives 80-pixel squares.
            frame = new Rectangle(0, 0, (int)(Config.screenSize.X / Config.fadesquares.X), (int)(Config.screenSize.Y / Config.fadesquares.Y));
            // Filling here starts a new transition in fadeOut with every alpha at 1, so the screen
            // begins fully covered.
            Fill();
        }

        /// <summary>
        /// fills the node list with all the the required nodes
        /// the delay of each node is used to time its fade
        /// </summary>
        public void Fill()
        {
            state = TransitionState.fadeOut;
            timer = 0;
            // The divider is two more than the largest i + j, so every delay stays below duration;
            // on a 10 by 10 grid the bottom-right node waits 18/20 of it.
            float divider = Config.fadesquares.X + Config.fadesquares.Y;
            for (int i = 0; i < (int)Config.fadesquares.X; i++)
            {
                for (int j = 0; j < (int)Config.fadesquares.Y; j++)
                {
                    float fraction = (i + j) / divider;
                    // Nodes are appended without clearing the list, so each call adds another full
                    // grid.
                    nodes.Add(new Node(fraction * duration, new Vector2(i * frame.Width, j * frame.Height), frame, 0, 1));
                }
            }
        }

        /// <summary>
        /// resets the transtion
        /// </summary>
        public void Reset()
        {
            state = TransitionState.None;
            for (int i = 0; i < nodes.Count; i++)
            {
                Node temp = nodes[i];
                temp.alpha = 0;
                nodes[i] = temp;
            }
            timer = 0;
        }

        /// <summary>
        /// update method for the transition
        /// </summary>
        public void Update(float deltaTime)
        {
            switch (state)
            {
                case TransitionState.FadeIn:
                    for (int i = 0; i < nodes.Count; i++)
                    {
                        if (nodes[i].delay <= timer)
                        {
                            Node temp = nodes[i];
                            // The step grows with elapsed time and is applied once per Update call
                            // rather than scaled by deltaTime, so the fade speeds up and its
                            // length depends on frame rate.
                            temp.alpha += 0.1f * (timer / duration);

                            nodes[i] = temp;
                        }
                    }
                    timer += deltaTime;
                    // The last node has the largest delay and so the least accumulated change;
                    // once it reaches the target, every other node has too.
                    if (nodes[nodes.Count - 1].alpha >= 1) state = TransitionState.Done;
                    break;
                case TransitionState.fadeOut:
                    for (int i = 0; i < nodes.Count; i++)
                    {
                        Node temp = nodes[i]; 
                        if (nodes[i].delay <= timer) temp.alpha -= 0.1f * (timer / duration);
                        nodes[i] = temp;
                    }
                    timer += deltaTime;
                    if (nodes[nodes.Count - 1].alpha <= 0) Reset();
                    break;
            }
        }


        /// <summary>
        /// draw method
        /// </summary>
        public void Draw(SpriteBatch sb)
        {
            for (int i = 0; i < nodes.Count; i++)
            {
                sb.Draw(Assets.pixel, nodes[i].frame, Color.White * nodes[i].alpha);
            }
        }

    } // end of transition.cs
}
