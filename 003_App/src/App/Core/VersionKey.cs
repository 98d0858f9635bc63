using System;

namespace App.Core
{
  internal sealed class VersionKey : IComparable<VersionKey>
  {
    readonly Version version;
    readonly string name;

    internal VersionKey(Version version, string name)
    {
      this.version=version!=null?version:new Version(0, 0, 0, 0);
      this.name=name;
    }

    public Version Version() {return version;}
    public string Name() {return name;}

    public override bool Equals(Object obj)
    {
      VersionKey other;other=obj as VersionKey;
      if (other==null) {return false;}
      return this.version.Equals(other.version)&&name.Equals(other.name);
    }
    public override int GetHashCode()
    {
      return version.GetHashCode()+name.GetHashCode();
    }

    public override string ToString() {return version.ToString();}
    public Int32 CompareTo(VersionKey other)
    {
      Int32 result;
      result=this.version.CompareTo(other.version);
      // Equal versions are ordered by name, so 1.2 with "a" sorts before 1.2 with "b".
      if (result==0) result=name.CompareTo(other.name);
      return result;
    }
  }
}
