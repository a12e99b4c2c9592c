using UnityEngine;

/// --> On-screen keyboard of the login and sign-up forms ; nothing of it is used by the scripts
public class CustomKeyBoard : MonoBehaviour
{
}
