/*
 * A networked behaviour type with no members of its own.
 */
using Mirror;
using UnityEngine;

public class NetWorkMgr : NetworkBehaviour
{
}
