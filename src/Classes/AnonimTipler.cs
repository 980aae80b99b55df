/*
 * Four sealed generic classes, each holding one to four values under fixed property names. Equals
 * first casts the argument with as, so an object of another class, or of the same class with other
 * type arguments, is never equal. It then compares each property in turn with
 * EqualityComparer<T>.Default, under which two nulls are equal. GetHashCode folds the same
 * properties in the same order, multiplying by 31 at each step. ToString prints the values as "{
 * Name = value, ... }".
 */
using System.Collections.Generic;

/// <summary>
/// Named stand-ins for the anonymous types of the decompiled code: read-only properties set by the
/// constructor, equal when all properties are equal, so they can serve as grouping and join keys
/// and as data-bound items.
/// </summary>
public sealed class IdAdCifti<TId, TName>
{
    public IdAdCifti(TId Id, TName Name)
    {
        this.Id = Id;
        this.Name = Name;
    }

    public TId Id { get; }
    public TName Name { get; }

    public override bool Equals(object obj)
    {
        IdAdCifti<TId, TName> diger = obj as IdAdCifti<TId, TName>;
        // Both properties must match. Because the hash below uses the same properties, two pairs
        // that are equal here always hash alike.
        return diger != null && EqualityComparer<TId>.Default.Equals(Id, diger.Id) && EqualityComparer<TName>.Default.Equals(Name, diger.Name);
    }

    public override int GetHashCode()
    {
        // Example: Id 2 with a null Name hashes to 2 * 31 + 0 = 62. The default comparer hashes an
        // int to itself and a null to 0.
        return EqualityComparer<TId>.Default.GetHashCode(Id) * 31 + EqualityComparer<TName>.Default.GetHashCode(Name);
    }

    public override string ToString()
    {
        // A null value concatenates as empty text, so Id 2 with a null Name prints "{ Id = 2, Name
        // =  }".
        return "{ Id = " + Id + ", Name = " + Name + " }";
    }
}

public sealed class IrsaliyeNumarasiAnahtari<TIrsaliyeNumarasi>
{
    public IrsaliyeNumarasiAnahtari(TIrsaliyeNumarasi IrsaliyeNumarasi)
    {
        this.IrsaliyeNumarasi = IrsaliyeNumarasi;
    }

    public TIrsaliyeNumarasi IrsaliyeNumarasi { get; }

    public override bool Equals(object obj)
    {
        IrsaliyeNumarasiAnahtari<TIrsaliyeNumarasi> diger = obj as IrsaliyeNumarasiAnahtari<TIrsaliyeNumarasi>;
        // With a single property, two keys are equal exactly when their numbers are equal under
        // the default comparer, and a null number matches a null number.
        return diger != null && EqualityComparer<TIrsaliyeNumarasi>.Default.Equals(IrsaliyeNumarasi, diger.IrsaliyeNumarasi);
    }

    public override int GetHashCode()
    {
        // The key hashes as its number does, so keys built from the same number always land in the
        // same group or join bucket.
        return EqualityComparer<TIrsaliyeNumarasi>.Default.GetHashCode(IrsaliyeNumarasi);
    }

    public override string ToString()
    {
        return "{ IrsaliyeNumarasi = " + IrsaliyeNumarasi + " }";
    }
}

public sealed class VknTcknMusteriKoduAnahtari<TVknTckn, TMusteriKodu>
{
    public VknTcknMusteriKoduAnahtari(TVknTckn VknTckn, TMusteriKodu MusteriKodu)
    {
        this.VknTckn = VknTckn;
        this.MusteriKodu = MusteriKodu;
    }

    public TVknTckn VknTckn { get; }
    public TMusteriKodu MusteriKodu { get; }

    public override bool Equals(object obj)
    {
        VknTcknMusteriKoduAnahtari<TVknTckn, TMusteriKodu> diger = obj as VknTcknMusteriKoduAnahtari<TVknTckn, TMusteriKodu>;
        return diger != null && EqualityComparer<TVknTckn>.Default.Equals(VknTckn, diger.VknTckn) && EqualityComparer<TMusteriKodu>.Default.Equals(MusteriKodu, diger.MusteriKodu);
    }

    public override int GetHashCode()
    {
        // Same fold as IdAdCifti. A null customer code adds 0, so the result then equals the tax
        // number's hash times 31.
        return EqualityComparer<TVknTckn>.Default.GetHashCode(VknTckn) * 31 + EqualityComparer<TMusteriKodu>.Default.GetHashCode(MusteriKodu);
    }

    public override string ToString()
    {
        return "{ VknTckn = " + VknTckn + ", MusteriKodu = " + MusteriKodu + " }";
    }
}

public sealed class MukellefEtiketKaydi<TVkn_Tckn, TEtiket, TEtiket_Olusturulma_Tarihi, TKayit_Tarihi>
{
    public MukellefEtiketKaydi(TVkn_Tckn Vkn_Tckn, TEtiket Etiket, TEtiket_Olusturulma_Tarihi Etiket_Olusturulma_Tarihi, TKayit_Tarihi Kayit_Tarihi)
    {
        this.Vkn_Tckn = Vkn_Tckn;
        this.Etiket = Etiket;
        this.Etiket_Olusturulma_Tarihi = Etiket_Olusturulma_Tarihi;
        this.Kayit_Tarihi = Kayit_Tarihi;
    }

    public TVkn_Tckn Vkn_Tckn { get; }
    public TEtiket Etiket { get; }
    public TEtiket_Olusturulma_Tarihi Etiket_Olusturulma_Tarihi { get; }
    public TKayit_Tarihi Kayit_Tarihi { get; }

    public override bool Equals(object obj)
    {
        MukellefEtiketKaydi<TVkn_Tckn, TEtiket, TEtiket_Olusturulma_Tarihi, TKayit_Tarihi> diger = obj as MukellefEtiketKaydi<TVkn_Tckn, TEtiket, TEtiket_Olusturulma_Tarihi, TKayit_Tarihi>;
        return diger != null
            && EqualityComparer<TVkn_Tckn>.Default.Equals(Vkn_Tckn, diger.Vkn_Tckn)
            && EqualityComparer<TEtiket>.Default.Equals(Etiket, diger.Etiket)
            && EqualityComparer<TEtiket_Olusturulma_Tarihi>.Default.Equals(Etiket_Olusturulma_Tarihi, diger.Etiket_Olusturulma_Tarihi)
            && EqualityComparer<TKayit_Tarihi>.Default.Equals(Kayit_Tarihi, diger.Kayit_Tarihi);
    }

    public override int GetHashCode()
    {
        // The four hashes fold left to right as ((h1 * 31 + h2) * 31 + h3) * 31 + h4. Each
        // property therefore counts, and its position counts too.
        int hash = EqualityComparer<TVkn_Tckn>.Default.GetHashCode(Vkn_Tckn);
        hash = hash * 31 + EqualityComparer<TEtiket>.Default.GetHashCode(Etiket);
        hash = hash * 31 + EqualityComparer<TEtiket_Olusturulma_Tarihi>.Default.GetHashCode(Etiket_Olusturulma_Tarihi);
        return hash * 31 + EqualityComparer<TKayit_Tarihi>.Default.GetHashCode(Kayit_Tarihi);
    }

    public override string ToString()
    {
        // Dates print through their own ToString, so the text follows the current culture's date
        // format.
        return "{ Vkn_Tckn = " + Vkn_Tckn + ", Etiket = " + Etiket + ", Etiket_Olusturulma_Tarihi = " + Etiket_Olusturulma_Tarihi + ", Kayit_Tarihi = " + Kayit_Tarihi + " }";
    }
}
