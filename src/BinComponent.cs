/*
 * Tracks holding slots in a bin, one HolderPoint per child transform, built in Start with the
 * child's index. Callers take the first free slot and can mark every slot free again.
 */
using System.Linq;
using GameCore.Managers;
using GameCore.Model;
using UnityEngine;

    public class BinComponent : MonoBehaviour
    {
        private System.Collections.Generic.List<HolderPoint> _holderPoints;

        private void Start()
        {
            _holderPoints = new System.Collections.Generic.List<HolderPoint>();
            for (int i = 0; i < transform.childCount; i++)
            {
                _holderPoints.Add(new HolderPoint(transform.GetChild(i), i));
            }
        }

        public HolderPoint GetFreePoint()
        {
            // Returns the first slot in child order that is not busy, or null when all are busy.
            return _holderPoints.FirstOrDefault(x => !x.IsBusy);
        }
        
        public void ClearBinHolderPositionData()
        {
            // Does nothing if called before Start has built the list.
            if (_holderPoints == null)
                return;
            foreach (var point in _holderPoints)
            {
                point.IsBusy = false;
            }
        }

        void Update()
        {
            
        }
    }
