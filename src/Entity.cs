/*
 * Base MonoBehaviour for entities: the one-argument Init stores the id, while the other Init
 * overload, Execute and Exit do nothing here.
 */
using UnityEngine;

public class Entity : MonoBehaviour
{   
    public int Id;

    public virtual void Init(int id)
    {
        this.Id = id;
    }

    /// <summary>
    /// Unlike the one-argument overload, this base version neither stores id nor uses parent.
    /// </summary>
    public virtual void Init(int id, Transform parent)
    {
        
    }
    

    public virtual void Execute(float deltaTime)
    {

    }

    public virtual void Exit()
    {

    }
}
