// Stand-in for the ProCamera2D transitions asset (a camera effect renderer): nothing is drawn.
// TransitionExit starts an exit fade that ends a few frames later and then invokes
// OnTransitionExitEnded.
using System;
using UnityEngine;

namespace Com.LuisPedroFonseca.ProCamera2D
{
    public class ProCamera2DTransitionsFX : MonoBehaviour
    {
        static ProCamera2DTransitionsFX instance;
        public static ProCamera2DTransitionsFX Instance
        {
            get
            {
                if (instance == null) instance = FindObjectOfType<ProCamera2DTransitionsFX>();
                return instance;
            }
        }

        public Action OnTransitionExitEnded;
        public int FramesExit = 3;
        int exitFrames = -1;

        void Awake()
        {
            instance = this;
        }

        public void TransitionExit()
        {
            exitFrames = 0;
        }

        void Update()
        {
            if (exitFrames < 0 || ++exitFrames < FramesExit) return;
            exitFrames = -1;
            OnTransitionExitEnded?.Invoke();
        }
    }
}
