namespace PrideLor.Client.Data.Configs { }
