using UnityEngine;

/// <summary>
/// 仓库界面资源
/// </summary>
public class DoGargeActiveMethod : MonoBehaviour
{
}
