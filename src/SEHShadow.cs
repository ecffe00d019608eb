/*
 * Keeps a shadow object under its target on the nearest road surface below and fades it out as the
 * target rises higher above that surface.
 */
using System.Collections.Generic;
using UnityEngine;

public class SEHShadow : MonoBehaviour
{
    private MeshRenderer meshRenderer;
    private Vector3 initPos;

    public GameObject target;

    // Use this for initialization
    void Start()
    {
        meshRenderer = GetComponent<MeshRenderer>();
        // Starts at 0.8, the value the fade formula gives at zero height.
        meshRenderer.material.SetFloat("_TransVal", 0.8f);
    }

    // Update is called once per frame
    void Update()
    {
        if (target == null)
        {
            return;
        }

        Vector3 _targetPos = target.transform.position;
        // Every hit straight below the target is collected, but only Road and RoadTop layers count
        // as ground.
        RaycastHit[] _hits = Physics.RaycastAll(target.transform.position, Vector3.down, float.MaxValue);
        List<float> _listPoints = new List<float>();
        for (int i = 0; i < _hits.Length; i++)
        {
            if (_hits[i].transform.gameObject.layer == (int)LayerType.Road || _hits[i].transform.gameObject.layer == (int)LayerType.RoadTop)
            {
                _listPoints.Add(_hits[i].point.y);
            }
        }
        int _idx = 0;
        float _find_dis = 0;
        for (int i = 0; i < _listPoints.Count; i++)
        {
            // All hits lie below the target, so the smallest height difference picks the nearest
            // road surface beneath it.
            float dis = _targetPos.y - _listPoints[i];
            if (i == 0)
            {
                _idx = 0;
                _find_dis = dis;
            }
            else
            {
                if (dis < _find_dis)
                {
                    _idx = i;
                    _find_dis = dis;
                }
            }
        }
        // With no road below, the shadow sits at the target's own position.
        if (_listPoints.Count > 0)
        {
            _targetPos.y = _listPoints[_idx] + 0.1f;
        }
        this.transform.position = _targetPos;

        float _dis_disPos = Mathf.Abs(this.transform.position.y - target.transform.position.y);
        // Fade value is (1 - height / 5) * 0.8: a target 2 units above the road leaves a height of
        // 1.9 after the 0.1 lift, giving (1 - 0.38) * 0.8 = 0.496; it reaches 0 at a height of 5.
        meshRenderer.material.SetFloat("_TransVal", ((1f - _dis_disPos / 5f) * 0.8f));
    }
}
