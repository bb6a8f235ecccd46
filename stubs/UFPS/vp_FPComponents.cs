// Stand-in for UFPS's player components that the scripts only look up by type or disable: vp_FPInput, vp_FPController, vp_FPCamera, vp_FPWeaponHandler.
using UnityEngine;

public class vp_FPInput : MonoBehaviour
{
}

public class vp_FPController : MonoBehaviour
{
}

public class vp_FPCamera : MonoBehaviour
{
}

public class vp_FPWeaponHandler : MonoBehaviour
{
}
