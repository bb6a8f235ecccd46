// Stand-in for Aubergine's post-process camera effects PP_Amnesia, PP_Wiggle and PP_Pulse: the scripts only switch them on and off.
using UnityEngine;

public class PP_Amnesia : MonoBehaviour
{
}

public class PP_Wiggle : MonoBehaviour
{
}

public class PP_Pulse : MonoBehaviour
{
}
