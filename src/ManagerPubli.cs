using UnityEngine;

/// <summary>
/// Type of Manager.managerPubli, which nothing calls yet.
/// </summary>
public class ManagerPubli : MonoBehaviour
{
}
