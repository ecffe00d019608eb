using UnityEngine;

public class TunnelTrigger1 : MonoBehaviour 
{
	public TunnelTrigger1 (){}
	void Start()
	{
        
    }
    // Update is called once per frame
    void Update()
    {
    }

}
