/*
 * Empty serializable root that CustomerBaseModel and OrderBaseModel both derive from.
 */
using Fennotor.Interop.UniV3.UserConnections;
using System;

namespace EvmeRio.Model
{
    [Serializable]
    public class BaseModel
    { 
    }
}
