// Stand-in for the Curvy splines package: the types the game names, holding values. Moving a controller
// along its spline is not rebuilt: the start places the train.
using UnityEngine;

namespace FluffyUnderware.Curvy
{
    public class CurvySpline : MonoBehaviour { }

    public class CurvyController : MonoBehaviour
    {
        public float InitialPosition, Speed;
    }
}

namespace FluffyUnderware.Curvy.Controllers
{
    public class SplineController : CurvyController
    {
        public CurvySpline Spline;
    }
}
