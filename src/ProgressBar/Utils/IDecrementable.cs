/*
 * Contract for objects whose value can be lowered by a given amount.
 */
using UnityEngine;

namespace ProgressBar.Utils
{
    public interface IDecrementable
    {
        void DecrementValue(float dec);
    }
}
