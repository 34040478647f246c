/*
 * Declares an asynchronous Initialize contract that reports its outcome as a Boolean.
 */
using System;
using System.Threading.Tasks;

namespace CyroVel.Services
{
    internal interface IBaseService
    {
        Task<Boolean> Initialize();
    }
}
